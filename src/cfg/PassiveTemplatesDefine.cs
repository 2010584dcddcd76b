/*
 * Serializable config row for a passive template; AbList holds ability IDs, and
 * GetAbilityDefineList resolves them through the config singleton.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using pellanix;

namespace cfg
{
    [Serializable]
    public class PassiveTemplatesDefine
    {
        private List<AbilitysDefine> _abilityDefineList;

        public int ID;
        public string Name = string.Empty;
        public List<int> AbList = new List<int>();
        public string L1Desc = string.Empty;
        public string Icon = string.Empty;

        /// <summary>
        /// Alias of ID.
        /// </summary>
        public int PassiveTemplateID
        {
            get
            {
                return ID;
            }
        }

        /// <summary>
        /// 取得被动对应的技能效果列表
        /// </summary>
        /// <returns></returns>
        public List<AbilitysDefine> GetAbilityDefineList()
        {
            // Resolved once and then cached, in AbList order; IDs that the config cannot find are
            // skipped, and later changes to AbList are not picked up.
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
