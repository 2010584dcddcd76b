/*
 * Reads the list values of the config tables, written as "{a,b},{c,d}": one group per pair of
 * braces, its items split by commas. Full-width punctuation is read as half-width.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class StringHelper
{
    public static List<List<string>> ParseListStringList(string str)
    {
        List<List<string>> list = new List<List<string>>();
        if (string.IsNullOrEmpty(str))
        {
            return list;
        }
        foreach (var group in Regex.Split(GameUtils.ToDBC(str), @"},{"))
        {
            list.Add(new List<string>(group.Split(new char[] { '{', ',', '}' }, StringSplitOptions.RemoveEmptyEntries)));
        }
        return list;
    }

    public static List<Param2> ParseParam2List(string str)
    {
        List<Param2> list = new List<Param2>();
        foreach (var group in ParseListStringList(str))
        {
            list.Add(new Param2(int.Parse(group[0]), int.Parse(group[1])));
        }
        return list;
    }
}
