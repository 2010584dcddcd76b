/*
 * Holds one gest row: display data, level limits and the numbers used to fill its level
 * description. The comma-separated base and growth strings are parsed into float lists on first
 * request and cached. Both passive accessors return the configured layer passive list itself.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class GestDefine
    {
        List<int> passiveList;
        List<float> descLvBaseList;
        List<float> descLvGrowList;

        public int ID;
        public int GestType;
        public string Name = string.Empty;
        public int Quality;
        public int Miji;
        public string Desc = string.Empty;
        public int GestPhaseLimit;
        public int GestPhaseBreakLimit;
        public int LvLimit;
        public int SexLimit;
        public string DescLv = string.Empty;
        public string DescLvBaseData = string.Empty;
        public string DescLvGrowData = string.Empty;
        public string Icon = string.Empty;
        public List<int> LayerPassiveTemplateList = new List<int>();
        public int Martial;
        public int SkillTemplateID;

        public GestDefine()
        {

        }

        /// <summary>
        /// Returns the same list object as GetLayerPassiveList, so a change made through either one
        /// is seen by the other and by the field.
        /// </summary>
        public List<int> GetPassiveList()
        {
            return LayerPassiveTemplateList;
        }

        public List<float> GetDescLvBaseList()
        {
            if (descLvBaseList == null)
            {
                descLvBaseList = new List<float>();
                // Empty parts are dropped and numbers are parsed with the invariant culture, so
                // "1.5,,2" gives [1.5, 2] whatever the device locale.
                string[] stringArry = DescLvBaseData.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach(string str in stringArry)
                    descLvBaseList.Add(float.Parse(str, System.Globalization.CultureInfo.InvariantCulture));
            }
            return descLvBaseList;
        }

        public List<float> GetDescLvGrowList()
        {
            if (descLvGrowList == null)
            {
                descLvGrowList = new List<float>();
                // Parses DescLvGrowData the same way as the base list.
                string[] stringArry = DescLvGrowData.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in stringArry)
                    descLvGrowList.Add(float.Parse(str, System.Globalization.CultureInfo.InvariantCulture));
            }
            return descLvGrowList;
        }

        //技能模版ID
        public int GetSkillTemplateID()
        {
            return SkillTemplateID;
        }
        public List<int> GetLayerPassiveList()
        {
            return LayerPassiveTemplateList;
        }
    }
}
