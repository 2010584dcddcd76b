/*
 * A pop-up window that wraps UISkillsSettingPanel. On show it passes in the default hero's pets
 * and gests along with the saved picks from the caller. On save it passes the panel's slot lists
 * to the caller's callback and closes the window.
 */
using Game.Data;
using pellanix.ui;
using System.Collections.Generic;
using UnityEngine;

public class UISkillsSettingViewCtr : pellanix.ui.UIBaseViewCtr
{
    public UISkillsSettingPanel panel;

    private OnSaveSkillsHandle onSaveAction;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                var viewData = new UIViewData();
                viewData.id = UISettings.UIViewID.UISkillsSettingView;
                viewData.type = UISettings.UIViewType.PopUp;
                viewData.colliderType = UISettings.UIWindowColliderType.SemiTransparent;
                viewData.colliderMode = UISettings.UIWindowColliderMode.TouchClose;

                _viewData = viewData;
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // The data array is expected to hold, in order, the saved pet list, the saved gest list
        // and the save callback.
        var settedPets = data[0] as List<PetData>;
        var settedGests = data[1] as List<GestData>;
        onSaveAction = data[2] as OnSaveSkillsHandle;

        var pets = GameMainManager.instance.userData.defaultHero.PetValues;
        var gests = GameMainManager.instance.userData.defaultHero.GestValues;

        // New lists are built from the hero's collections before they are given to the panel.
        panel.SetPetsGests(new List<PetData>(pets), new List<GestData>(gests), settedPets, settedGests);
    }

    protected override void StartHideWindow()
    {
        base.StartHideWindow();
        // Dropping the callback on hide means a later save must come after a new show.
        onSaveAction = null;
    }

    public void OnClickSaveBtn()
    {
        var pets = panel.GetSelectedPets();
        var gests = panel.GetSelectedGests();

        // The lists keep one entry per slot, with nulls for empty slots.
        onSaveAction((List<PetData>)pets, (List<GestData>)gests);
        OnClickClose();
    }
}
