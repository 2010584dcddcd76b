/*
 * Builds an ability from its configuration row. It copies the tag, target type and description
 * and, for one tag, the attribute the ability grants.
 */
using System;

using cfg;

using pellanix;


namespace Game.Data
{
    [Serializable]
    public class AbilityData : BaseObject<AbilityData>
    {
        public int TypeID;
        public int AbTag;
        public int AbTarType;
        public string AbDesc = string.Empty;
        public int Lv;
        public int AttributeNum;
        public int AttributeIncr;

        public AttributeData Attribute = new AttributeData();

        public static AbilityData Create(int typeID, int lv = 1)
        {
            var data = new AbilityData();
            data.TypeID = typeID;
            var define = Singleton<GameMainManager>.instance.config.GetAbilitysByID(typeID);
            data.AbTag = define.AbTag;
            data.AbTarType = define.AbTarType;
            data.AbDesc = define.AbDesc;
            data.AttributeNum = 0;
            data.AttributeIncr = 0;
            data.Lv = lv;

            // Only abilities tagged 50 that have arguments grant an attribute, read as [attribute
            // tag, value type, value]. All others keep an empty AttributeData.
            if (data.AbTag == 50 && define.AbArgs.Count > 0)
                data.Attribute = new AttributeData((PropTag)define.AbArgs[0], (ValueType)define.AbArgs[1], define.AbArgs[2]);
            return data;
        }

        /// <summary>
        /// Does nothing, so the level that SkillData pushes in does not change Attribute.
        /// </summary>
        public override void UpdateData()
        {
        }
    }
}
