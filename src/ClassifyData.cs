/*
 * IClassifyData whose group key is the public classifyName field, which is empty by default.
 */
using UnityEngine;

public class ClassifyData : IClassifyData
{
    public string classifyName = string.Empty;

    public string Classify
    {
        get
        {
            return classifyName;
        }
    }
}
