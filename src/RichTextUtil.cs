/*
 * Builds Unity rich-text colour tags and maps item quality tiers to hex colours for labels.
 */
using System;
using UnityEngine;

public class RichTextUtil : MonoBehaviour
{
	public const string COLOR_RED = "#ff0000";

	public const string COLOR_BLACK = "#372823";

	public const string COLOR_GRAY = "#64554b";

	public const string COLOR_LIGHT_GRAY = "#9a9a9a";

	public const string COLOR_KHAKI = "#d4d0bb";

	public const string COLOR_BROWN = "#591e00";

	public const string COLOR_SANDY_BROWN = "#875032";

	public const string COLOR_TURQUOISE = "#44e8f7";

	public const string COLOR_GREEN = "#14A309FF";

	public const string COLOR_LIGHT_GREEN = "#06FF00";

	public static string AddColor(string str,string color)
	{
		// Example: AddColor("10", COLOR_RED) gives <color=#ff0000>10</color>.
		return string.Format("<color={0}>{1}</color>", color, str);
	}

	public static string RemoveEmptyLine(string str)
	{
		// Removes the last newline and everything after it, so "a\nb\n" becomes "a\nb". Text
		// without a newline comes back unchanged.
		int pos = str.LastIndexOf("\n");
		if (pos > -1)
		{
			str = str.Remove(pos);
		}
		return str;
	}
	public static string GetQuaColor(QualityType qua)
	{
		switch (qua)
		{
			case QualityType.White:
				return "#DBDBDB";
			case QualityType.Green:
				return "#47E55A";
			case QualityType.Blue:
				return "#00EBFF";
			case QualityType.Purple:
				return "#FF35E0";
			case QualityType.Orange:
				return "#FFA01E";
			// Any quality not listed here is shown in plain white.
			default:
				return "#FFFFFF";
		}
	}
}
