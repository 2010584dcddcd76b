/*
 * Serializable config row for a skill template; it holds the skill's combat columns plus AbList,
 * the ability IDs that GetAbilityDefineList resolves through the config singleton.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pellanix;

namespace cfg
{
    [Serializable]
    public class SkillTemplatesDefine
    {
        private List<AbilitysDefine> _abilityDefineList;

        public int ID;
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public int CD;
        public int ZhaoShiType;
        public int CostZQ;
        public int CostZQIncr;
        public bool SureMingZhong;
        public bool SureBaoJi;
        public bool SkipHuDun;
        public int IgnoreHuJiaPer;
        public int BatterPer;
        public int BatterCount;
        public List<int> BatterArgs = new List<int>();
        public int ImmDeadPer;
        public List<int> AbList = new List<int>();
        public int SelfEffectID;
        public int TargetEffectID;

        /// <summary>
        /// Alias of ID, matching PassiveTemplatesDefine.PassiveTemplateID.
        /// </summary>
        public int SkillTemplateID
        {
            get
            {
                return ID;
            }
        }

        /// <summary>
        /// 取得技能对应的效果列表
        /// </summary>
        /// <returns></returns>
        public List<AbilitysDefine> GetAbilityDefineList()
        {
            // Resolved on the first call and cached in AbList order; IDs that the config cannot
            // find are skipped, so the list may be shorter than AbList, and later changes to
            // AbList are not reflected.
            if (_abilityDefineList == null)
            {
                _abilityDefineList = new List<AbilitysDefine>();
                for (int i = 0; i < AbList.Count; i++)
                {
                    AbilitysDefine abilityDefine = Singleton<GameMainManager>.instance.config.GetAbilitysByID(AbList[i]);
                    if (abilityDefine != null)
                    {
                        _abilityDefineList.Add(abilityDefine);
                    }
                }
            }

            return _abilityDefineList;
        }

    }
}
