/*
 * Holds one dialog group row and turns its comma-separated Branch text into a list of integer ids
 * on first read, then caches it.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class DialogGroupDefine
    {
        List<int> branchList;

        public int ID;
        public string Label = string.Empty;
        public string Branch = string.Empty;
        public int VisibleCond;
        public int EnterCond;
        public string Dialog = string.Empty;
        public string BackGround = string.Empty;
        public int QuestID;
        public bool Once;

        public DialogGroupDefine()
        {

        }

        public List<int> BranchList
        {
            get
            {
                if (branchList == null)
                {
                    branchList = new List<int>();
                    // An empty Branch gives an empty list, which is cached. Otherwise every part
                    // must be an integer: Split keeps empty parts, so a stray comma makes
                    // int.Parse throw. For example, "3,4" gives [3, 4].
                    if (!string.IsNullOrEmpty(Branch))
                    {
                        var arry = Branch.Split(',');
                        for (int i = 0; i < arry.Length; i++)
                        {
                            branchList.Add(int.Parse(arry[i]));
                        }
                    }
                }
                return branchList;
            }
        }
    }
}
