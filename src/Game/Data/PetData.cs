/*
 * Builds a pet from its exercise configuration row and holds its level, rank, layer and QiHai,
 * from which it derives attribute bonuses and upgrade costs. The static Create reads the row,
 * fills base and per-level attributes, the default skill and a flat list of rank skills, then
 * calls UpdateData. The message overload sets QiHai only after that. UpdateData rebuilds
 * AttributeAdditions and the cost fields from the current state, so it must run again whenever Lv,
 * Rank, Layer or QiHai change. Skills are addressed by rank and layer through one flat index with
 * five layers per rank; the description, the activity test and the cost lookups all share it.
 */
using System;
using System.Collections.Generic;

using cfg;

using pellanix;

using UnityEngine;

namespace Game.Data
{
    [Serializable]
    public class PetData : BaseObject<PetData>,
        IItemCellData
    {
        public int Lv = 1;
        // 元神进度
        public int Rank = 1;
        // 境界 旧功法才有
        public int QiHaiMax = 1000; // 灵宠进阶 新功法才有
        public int InstanceID;
        public int TypeID;
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public int Layer;
        public int Pos;
        public int QiHai;
        public int AddQiHaiID;
        public int ExerciseItemID; // 升级需要
        public QualityType Quality = QualityType.White;

        /// <summary>
        /// Rank skills in flat order, at index (rank-1)*5+layer-1. UpdateData, GetSkillData and the
        /// description index it directly, so it must hold an entry for every index they reach.
        /// </summary>
        private List<SkillData> skills = new List<SkillData>();
        public SkillData defaultSkill;
        /// <summary>
        /// Rebuilt from scratch by every UpdateData call. It holds the scaled base attributes plus
        /// any unlocked skill attributes.
        /// </summary>
        public AttributeList AttributeAdditions = new AttributeList();
        public int SortValue;

        public int LvUpCostSilver;
        public int LvUpCostXiuWei;
        public PropsData LayerUpCostProps;
        public PropsData LayerUpCostMiJi;

        /// <summary>
        /// Base values and per-level growth from the configuration row. UpdateData combines them as
        /// base + growth * Lv for each base attribute.
        /// </summary>
        private AttributeList baseAttribute; // 基础属性
        private AttributeList lvAddAttribute; // 等级成长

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
            get { return Quality.GetQuaCellFrame(); }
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
            get
            {
                // Number of unlocked skills: the flat index of the current rank and layer, plus
                // one. For example, Rank 2, Layer 3 gives index 7, so 8 skills.
                var skillIndex = GetSkillIndex(Rank, Layer) + 1;
                string desc = string.Empty;
                // The default skill is listed only when it is set.
                if (defaultSkill != null)
                    desc += defaultSkill.Desc + "\n";
                // Lists the fifth-layer skill of ranks 1 to 5, at flat indices 4, 9, 14, 19 and
                // 24. A rank whose fifth layer lies beyond the unlocked count gets the fixed
                // colour. With 8 unlocked, rank 1 (5 > 8 is false) stays plain and rank 2 (10 > 8)
                // is coloured.
                for (int i = 0; i < 5; ++i)
                {
                    var skillData = GetSkillData(i + 1, 5);
                    if (skillData != null)
                    {
                        var skillDesc = skillData.Desc;
                        if (!string.IsNullOrEmpty(skillDesc))
                        {
                            if (i * 5 + 5 > skillIndex)
                                skillDesc = RichTextUtil.AddColor(skillDesc, "#64554b");
                            desc += skillDesc;
                            if (i + 1 < 5)
                                desc += "\n";
                        }
                    }
                }
                return desc;
            }
        }

        string IItemCellData.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// 创建功法信息
        /// </summary>
        /// <param name="id">功法ID</param>
        /// <param name="typeID">功法类型ID</param>
        /// <param name="lv">功法等级</param>
        /// <param name="rank">功法阶级</param>
        /// <param name="layer">功法层级</param>
        /// <param name="pos">功法位置</param>
        /// <returns></returns>
        public static PetData Create(int id, int typeID, int lv, int rank, int layer = 1, int pos = 0)
        {
            var data = new PetData();
            data.InstanceID = id;
            data.TypeID = typeID;
            data.Pos = pos;
            data.Lv = lv;
            data.Rank = rank;
            data.Layer = layer;
            // The exercise configuration row for typeID is the source of quality, attributes and
            // skills.
            var define = Singleton<GameMainManager>.instance.config.GetExerciseByID(typeID);
            data.Update(define);
            data.Quality = (QualityType)define.Quality;
            data.baseAttribute = define.GetBaseAttribute();
            data.lvAddAttribute = define.GetBaseAttributeIncrease();
            // The default skill is created only when DefaultAbility holds both a launch type and
            // an ID. Otherwise defaultSkill stays null and UpdateData skips it.
            if (define.DefaultAbility != null && define.DefaultAbility.Count >= 2)
                data.defaultSkill = SkillData.Create((SkillData.LaunchType)define.DefaultAbility[0], define.DefaultAbility[1]);
            // Each pair is [launch type, skill ID], appended in flat rank/layer order.
            var skillPairs = define.GetRankSkillInfo();
            for (int i = 0; i < skillPairs.Count; ++i)
                data.skills.Add(SkillData.Create((SkillData.LaunchType)skillPairs[i][0], skillPairs[i][1]));

            // Must come after the skills are filled, because UpdateData indexes them.
            data.UpdateData();

            return data;
        }

        public static PetData Create(Pb.ExerciseInfoMsg obj)
        {
            // The message's Layer becomes the rank and its Ceng becomes the layer.
            var pet = PetData.Create(obj.ID, obj.TypeID, obj.Lev, obj.Layer, obj.Ceng, obj.Pos);
            // Create has already run UpdateData with QiHai at 0, so it is run again once QiHai
            // is set.
            pet.QiHai = obj.QiHai;
            pet.UpdateData();
            return pet;
        }

        /// <summary>
        /// 当某些因素变更时，需要重新计算
        /// </summary>
        public override void UpdateData()
        {
            AttributeAdditions.Clear();

            // The rate is either 0 or 1, so with no QiHai every base attribute floors to 0.
            var percent = GetAttributeRate(QiHai);
            foreach (var attr in baseAttribute.AttributeValues)
            {
                // Example: base 100 with growth 10 at Lv 3 gives 130. That value is kept when
                // QiHai is above 0 and becomes 0 otherwise.
                var data = attr + lvAddAttribute.GetAttribute(attr.Type, attr.ValueType) * Lv;
                data.Value = (int)Mathf.Floor(data.Value*percent);
                AttributeAdditions.AddValue(data);
            }

            // Skill attributes, for the default skill and unlocked rank skills alike, only count
            // once QiHai reaches 40.
            if (defaultSkill != null && QiHai >= 40)
                AttributeAdditions += defaultSkill.Attribute;

            // Adds the first (index + 1) skills, which is every skill up to and including the
            // current rank and layer.
            int activeSkillIndex = GetSkillIndex(Rank, Layer) + 1;
            for (int i = 0; i < activeSkillIndex; ++i)
            {
                if (QiHai >= 40)
                    AttributeAdditions += skills[i].Attribute;
            }

            // The cost of the next level comes from the row for Lv + 1. If no such row exists, the
            // previous cost values are left unchanged.
            ExerciseLevCostDefine levCostDefine = Singleton<GameMainManager>.instance.config.GetExerciseLevCostByID(Lv + 1);
            if (levCostDefine != null)
            {
                LvUpCostSilver = levCostDefine.CostSilver;
                LvUpCostXiuWei = levCostDefine.CostXiuWei;
            }

            // The layer cost row ID is the flat index plus three. For example, Rank 1, Layer 1
            // gives index 0, layerIndex 2 and row 3.
            int layerIndex = GetSkillIndex(Rank, Layer) + 1 + 1;
            ExerciseLayerCostDefine layerCostDefine = Singleton<GameMainManager>.instance.config.GetExerciseLayerCostByID(layerIndex + 1);
            if (layerCostDefine != null)
            {
                LayerUpCostProps = new PropsData(layerCostDefine.CostItem1);
                LayerUpCostProps.Count = layerCostDefine.CostItemCount1;
                // LayerUpCostMiJi is only rebuilt when ExerciseItemID is nonzero; otherwise it
                // keeps its prior value.
                if (ExerciseItemID != 0)
                {
                    LayerUpCostMiJi = new PropsData(ExerciseItemID);
                    LayerUpCostMiJi.Count = layerCostDefine.CostExerciseCount;
                }
            }
        }

        public SkillData GetSkillData(int rank, int layer)
        {
            var skillIndex = GetSkillIndex(rank, layer);
            // The rank and layer must map to an existing entry of the skill list.
            var skill = skills[skillIndex];
            return skill;
        }

        public bool IsSkillActive(int rank, int layer)
        {
            var skillIndex = GetSkillIndex(rank, layer);
            var skillMaxIndex = GetSkillIndex(Rank, Layer);
            // A skill is active when its flat index does not exceed the current one, so every
            // layer of a lower rank counts as active.
            return skillIndex <= skillMaxIndex;
        }

        private int GetSkillIndex(int rank, int layer)
        {
            // Five layers per rank: Rank 2, Layer 3 maps to 5 + 2 = 7.
            var skillIndex = (rank - 1) * 5 + layer - 1;
            return skillIndex;
        }

        /// <summary>
        /// Returns 0 for QiHai of zero or below and 1 otherwise, so it switches base attributes
        /// fully on or off.
        /// </summary>
        private float GetAttributeRate(int qihai)
        {
            float percent = 1;
            if (qihai <= 0)
                percent = 0;
            return percent;
        }
    }
}
