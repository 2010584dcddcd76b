/*
 * Builds a passive ability group from a passive template id. Each ability definition in the
 * template becomes a level-1 ability via AbilityFactory, skipping definitions with AbTag 0 and any
 * the factory returns as null. A template with a null ability list yields an empty group.
 */
using System.Collections.Generic;
using cfg;

public class PassiveObject : AbilityGroup
{
    private PassiveTemplatesDefine _data;

	public PassiveObject(int psTempID)
    {
        PassiveTemplatesDefine data = pellanix.Singleton<GameMainManager>.instance.config.GetPassiveTemplatesByID(psTempID);
        this._data = data;
        List<AbilitysDefine> abilityDataList = this._data.GetAbilityDefineList();
        if (abilityDataList != null)
        {
            for (int i = 0; i < abilityDataList.Count; i++) {
                if(abilityDataList[i].AbTag == 0) {
                    continue;
                }

                var ability = AbilityFactory.CreateAbility(abilityDataList[i], 1);
                if(ability != null) {
                    this._abilityList.Add(ability);
                }
                
            }
        }
        
    }
}
