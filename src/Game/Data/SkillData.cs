/*
 * Builds a skill from the active or passive skill template table, keeping its abilities and, for
 * passive skills, the attributes they grant. Create chooses the table by launch type. UpdateData
 * then derives the current cost from the level and pushes that level into every ability.
 */
using System;
using System.Collections.Generic;

using cfg;

using pellanix;


namespace Game.Data
{
    [Serializable]
    public class SkillData : BaseObject<SkillData>,
        IItemCellData
    {
        public int TypeID;
        public LaunchType Type;
        public int Lv;
        public int CD;
        public ZhaoShiTag ZhaoShiType;
        public int CostZQ;
        /// <summary>
        /// The cost at level 1 and the per-level increase, which UpdateData combines into CostZQ.
        /// </summary>
        private int BaseCostZQ;
        private int CostZQIncr;

        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public List<AbilityData> AbilityList = new List<AbilityData>();
        /// <summary>
        /// Only passive skills fill this, by summing their abilities' attributes; PetData adds it
        /// to the pet's bonuses.
        /// </summary>
        public AttributeList Attribute = new AttributeList();


        public string SpriteAtlasName
        {
            get { return "Icon_Skills"; }
        }

        public string SpriteName
        {
            get { return Icon; }
        }

        public string FrameName
        {
            get { return "frame_1"; }
        }

        public float IconScale
        {
            get { return 0.8f; }
        }

        public string Text
        {
            get { return String.Empty; }
        }

        string IItemCellData.Desc
        {
            get { return Desc; }
        }

        string IItemCellData.Name
        {
            get { return Name; }
        }

        public enum LaunchType
        {
            Active = 1,
            Passive = 2,
        }

        public static SkillData Create(LaunchType type, int typeID, int lv = 1)
        {
            var entry = new SkillData();
            entry.Type = type;
            entry.TypeID = typeID;
            entry.Lv = lv;
            // Active skills pass the template row to the inherited Update, while passive skills
            // copy name, icon and description here. Any other launch type leaves the skill empty.
            if (type == LaunchType.Active)
            {
                var define = Singleton<GameMainManager>.instance.config.GetSkillTemplatesByID(typeID);
                entry.ZhaoShiType = (ZhaoShiTag)define.ZhaoShiType;
                entry.Update(define);
                entry.BaseCostZQ = define.CostZQ;
                entry.CostZQIncr = define.CostZQIncr;
                var abilities = define.AbList;
                entry.AbilityList = new List<AbilityData>();
                foreach (var abilityId in abilities)
                    entry.AbilityList.Add(AbilityData.Create(abilityId));
            }
            else if (type == LaunchType.Passive)
            {
                var define = Singleton<GameMainManager>.instance.config.GetPassiveTemplatesByID(typeID);
                entry.Desc = define.L1Desc;
                entry.Icon = define.Icon;
                entry.Name = define.Name;
                var abilities = define.AbList;                
                entry.AbilityList = new List<AbilityData>();
                foreach (var abilityId in abilities)
                {
                    var data = AbilityData.Create(abilityId);
                    entry.AbilityList.Add(data);
                    // The attribute sum is built only here, at creation, so later level changes do
                    // not alter it.
                    entry.Attribute.AddValue(data.Attribute);
                }
            }
            return entry;
        }

        public override void UpdateData()
        {
            // Example: base 10, increase 2 and Lv 3 give 10 + 2 * 2 = 14. Create does not call
            // this, so CostZQ stays 0 until it runs.
            CostZQ = BaseCostZQ + (Lv - 1) * CostZQIncr;
            foreach (var item in AbilityList)
            {
                item.Lv = Lv;
                item.UpdateData();
            }
        }
    }
}
