/*
 * Builds the runtime data for gest phases and gests from config tables and server messages.
 * GestPhaseData adds up the attributes for its current level and break count, and takes its title
 * from the break-count config entry. GestData.Create reads the gest config, makes a level 1 active
 * skill and one passive skill for each configured ID, then calls UpdateData. UpdateData sets the
 * active skill to GestLv, reads the costs for the next level and next layer, and adds up the
 * attributes of the passive skills unlocked by GestLayer. The HeroData overload also sets the
 * level and layer caps from the hero's phase for the skill type.
 */
using cfg;
using pellanix;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Game.Data
{
    [Serializable]
    public class GestPhaseData : BaseObject<GestPhaseData>
    {
        public string Title = string.Empty;
        public AttributeList AttributeAdditions = new AttributeList(); //基础属性
        public ZhaoShiTag Type;
        public int BreakCount;
        public int Lev;
        public int Exp;

        /// <summary>
        /// UpdateData reads Type, Lev and BreakCount for its config lookups, so it runs after Type
        /// is set.
        /// </summary>
        public static GestPhaseData Create(Pb.GestPhaseMsg obj)
        {
            var data = new GestPhaseData();
            data.Update(obj);
            data.Type = (ZhaoShiTag)obj.GestType;
            data.UpdateData();
            return data;
        }

        public override void UpdateData()
        {
            // Clearing first means a repeated call replaces the additions instead of stacking them
            // on earlier ones.
            AttributeAdditions.Clear();

            GestPhaseLevDefine define = GameMainManager.instance.config.GetGestPhaseLevByType(this.Type, this.Lev);
            AttributeAdditions += define.GetAddAttributeList();

            // The title comes from the break-count entry, not from the level entry.
            GestPhaseDefine tempDefine = GameMainManager.instance.config.GetGestPhaseByType(this.Type, this.BreakCount);
            AttributeAdditions += tempDefine.GetAddAttributeList();
            Title = tempDefine.Title;
        }
    }

    [Serializable]
    public class GestData : BaseObject<GestData>,IItemCellData
    {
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
            get { return ConfigTools.GetQuaCellFrame(Quality); }
        }

        public float IconScale
        {
            get { return 0.8f; }
        }

        public string Text
        {
            get { return string.Empty; }
        }

        string IItemCellData.Desc
        {
            // Uses the description formatted for the current GestLv, not the raw Desc field.
            get
            {
                return GetActiveSkillDesc(this.GestLv);
            }
        }

        string IItemCellData.Name
        {
            get
            {
                return this.Name;
            }
        }

        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public QualityType Quality = QualityType.White;
        public AttributeList AttributeAdditions = new AttributeList(); //属性加成

        public int InstanceID;
        public int TypeID;
        public int GestLv;
        public int GestLayer;//层数
        public int Pos;
        public int CD;
        public ZhaoShiTag Type;
        public int LearnProps;
        public int MaxLv;
        public int MaxLayer;//最大层数

        public int CostZQ;
        public int LvUpCostCoin;
        public int LvUpCostGanWu;
        public int LayerUpCostGanWuDan;
        public int LayerUpCostMiJi;

        public List<SkillData> PassiveSkills = new List<SkillData>();    //元素技能列表
        public SkillData ActiveSkill ;                                   //主动技能
        /// <summary>
        /// Paired by index with DescLvGrowData, because GetActiveSkillDesc reads both lists at the
        /// same index.
        /// </summary>
        private List<float> DescLvBaseData;                              //升级后效果描述参数的基础值（对应DescLv战技特有属性配置表的显示数字）
        private List<float> DescLvGrowData; 
        private string DescLv = string.Empty;                            //升级后效果描述参数（对应战技特有属性配置表的显示数字,需要带格式化符号{x}）

        /// <summary>
        /// The active skill starts at level 1. CD and Type are read here, before UpdateData raises
        /// the skill to GestLv, so CD holds the level 1 value.
        /// </summary>
        public static GestData Create(int instanceID, int typeID, int lv, int gestLayer ,int pos = 0)
        {
            var data = new GestData();
            data.InstanceID = instanceID;
            data.TypeID = typeID;

            data.GestLv = lv;
            data.GestLayer = gestLayer;
            data.Pos = pos;

            GestDefine temp = GameMainManager.instance.config.GetGestByID(typeID);
            data.Desc = temp.Desc;
            data.Icon = temp.Icon;
            data.Name = temp.Name;
            data.LearnProps = temp.Miji;
            data.DescLv = temp.DescLv;
            data.DescLvBaseData = temp.GetDescLvBaseList();
            data.DescLvGrowData = temp.GetDescLvGrowList();
            data.Quality = (QualityType)temp.Quality;

            var def1 = GameMainManager.instance.config.GetSkillTemplatesByID(temp.SkillTemplateID);
            data.ActiveSkill = SkillData.Create(SkillData.LaunchType.Active, def1.ID,1);
            data.CD = data.ActiveSkill.CD;
            data.Type = data.ActiveSkill.ZhaoShiType; 
            // List order matters, because UpdateData unlocks passive skills by index against
            // GestLayer.
            List<int> passiveSkillIDs = temp.GetPassiveList();
            for (int i = 0; i < passiveSkillIDs.Count;i++ )
            {
                data.PassiveSkills.Add( SkillData.Create(SkillData.LaunchType.Passive, passiveSkillIDs[i],1));
            }

            data.UpdateData();
            return data;
        }
        /// <summary>
        /// Forwards the message's ID, type, level, layer and position to the main factory.
        /// </summary>
        public static GestData Create(Pb.GestInfo obj)
        {
            var data = Create(obj.ID, obj.TypeID,obj.GestLv,obj.GestLayer, obj.Pos);
            return data;
        }

        /// <summary>
        /// The costs are for reaching GestLv+1 and GestLayer+1. When no config entry exists for the
        /// next step, the cost fields keep their earlier values.
        /// </summary>
        public override void UpdateData()
        {
            GestUpLevDefine def = GameMainManager.instance.config.GetGestUpLevByLev(this.GestLv + 1);
            if (def != null)
            {
                LvUpCostCoin = def.Silver;
                LvUpCostGanWu = def.LingWu;
            }

            GestLayerCostDefine layerDef = GameMainManager.instance.config.GetGestLayerCostByLayer(this.GestLayer + 1);
            if (layerDef != null)
            {
                LayerUpCostGanWuDan = layerDef.CostGanWuDan;
                LayerUpCostMiJi = layerDef.CostMiJi;
            }

            // The skill level is synced before CostZQ is read, so CostZQ reflects the current
            // level.
            this.ActiveSkill.Lv = this.GestLv;
            this.ActiveSkill.UpdateData();

            this.CostZQ = ActiveSkill.CostZQ;

            AttributeAdditions.Clear();
            for (int i = 0; i < this.PassiveSkills.Count; i++)
            {
                // Only the first GestLayer passive skills add attributes. For example, GestLayer 2
                // adds PassiveSkills[0] and [1], and GestLayer 0 adds none.
                if (i < this.GestLayer)
                {
                    SkillData skillData = this.PassiveSkills[i];
                    AttributeAdditions += skillData.Attribute;
                }
            }
        }

        /// <summary>
        /// The caps are set only when the skill type is above Nune and at most All, and the hero
        /// has a phase for it. Otherwise MaxLv and MaxLayer keep their earlier values.
        /// </summary>
        public void UpdateData(HeroData hero)
        {
            this.UpdateData();

            if (hero != null)
            {
                // Example: hero Lev 35 with BreakCount 2 gives MaxLv = min(35, 30) = 30. MaxLayer
                // uses integer division, so GestLv 27 gives 2.
                if (ActiveSkill.ZhaoShiType > ZhaoShiTag.Nune && ActiveSkill.ZhaoShiType <= ZhaoShiTag.All
                    && hero.GetGestPhase(ActiveSkill.ZhaoShiType) != null)
                {
                    //最大学习战技等级                  
                    MaxLv = Mathf.Min(hero.Lev, (hero.GetGestPhase(ActiveSkill.ZhaoShiType).BreakCount + 1)*10);
                    //最大升层等级
                    MaxLayer = Mathf.FloorToInt(this.GestLv / 10);
                }
            }
        }

        /// <summary>
        /// Each parameter is base + grow × (Lv − 1); base 10, grow 2 and Lv 5 give 18. Only five
        /// values, {0} to {4}, reach string.Format; missing ones become 0 and any past the fifth
        /// are dropped.
        /// </summary>
        public string GetActiveSkillDesc(int Lv)
        {
            //显示技能描述，需要计算
            string ret = string.Empty;
            List<float> num = new List<float>();
            for (int i = 0; i < DescLvBaseData.Count; i++)
            {
                float tmpNum = DescLvBaseData[i] + DescLvGrowData[i] * (Lv - 1);
                num.Add(tmpNum);
            }
            ret = string.Format(DescLv, num.Count <= 0 ? 0 : num[0], num.Count <= 1 ? 0 : num[1], num.Count <= 2 ? 0 : num[2], num.Count <= 3 ? 0 : num[3], num.Count <= 4 ? 0 : num[4]);
            return ret;
        }

        /// <summary>
        /// layerLv is 1-based, so layer 1 returns the description of PassiveSkills[0]. Values
        /// outside 1..Count return an empty string.
        /// </summary>
        public string GetPassiveSkillDesc(int layerLv)
        {
            string ret = string.Empty;
            if (layerLv <= PassiveSkills.Count && layerLv > 0)
            {
                return PassiveSkills[layerLv - 1].Desc;
            }
            else
            {
                return ret;
            }
        }
    }
}
