/*
 * Holds one gest phase row: what it costs to reach or break through, and up to three attribute
 * strings that GetAddAttributeList combines into one AttributeList.
 */
using System;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class GestPhaseDefine
    {
        AttributeList addAttributeList;

        public int ID;
        public int GestType;
        public string Title = string.Empty;
        public int MaxGestLev;
        public int BreakCount;
        public int NeedLingWu;
        public int NeedItemTypeID;
        public int NeedItemCount;
        public int NeedItemTypeID2;
        public int NeedItemCount2;
        public string AttrValue_1 = string.Empty;
        public string AttrValue_2 = string.Empty;
        public string AttrValue_3 = string.Empty;

        public GestPhaseDefine()
        {

        }

        public AttributeList GetAddAttributeList()
        {
            // Built once and cached. Every caller gets the same instance, so editing it changes
            // later results.
            if (addAttributeList == null)
            {
                addAttributeList = new AttributeList();
                // Empty slots are skipped, so a row with only AttrValue_1 gives a list built from
                // that one string. Each non-empty string goes through
                // ConfigTools.ResolutionAttribute and AddAttribute.
                if (!string.IsNullOrEmpty(AttrValue_1))
                {
                    addAttributeList.AddAttribute(ConfigTools.ResolutionAttribute(AttrValue_1));
                }
                if (!string.IsNullOrEmpty(AttrValue_2))
                {
                    addAttributeList.AddAttribute(ConfigTools.ResolutionAttribute(AttrValue_2));
                }
                if (!string.IsNullOrEmpty(AttrValue_3))
                {
                    addAttributeList.AddAttribute(ConfigTools.ResolutionAttribute(AttrValue_3));
                }
            }
            return addAttributeList;
        }
    }
}
