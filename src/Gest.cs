/*
 * Represents one gest built from config: it mounts the gest's skill template as a SkillObject at
 * the given level and creates one PassiveObject per layer passive id. The current layer, clamped
 * to the GameDef passive-layer range, decides how many of those passives OnSetPassive applies to
 * an entity.
 */
using cfg;
using System.Collections.Generic;
using UnityEngine;
using Core;

public class Gest
{
    private GestDefine _data;
    private SkillObject _skObj;
    private int _curLayer;
    private List<PassiveObject> _passiveObjList = new List<PassiveObject>();

    public Gest(int uid,int gestID,int lv,int layer,int pos = 0)
    {
        GestDefine data = pellanix.Singleton<GameMainManager>.instance.config.GetGestByID(gestID);
        this._data = data;
        this._skObj = new SkillObject(data.GetSkillTemplateID(), lv);
        List<int> layerPassiveList = data.GetLayerPassiveList();
        // A gest without layer passives only logs a warning; it keeps its skill, and OnSetPassive
        // then applies nothing.
        if (layerPassiveList.Count <= 0) {
            Debug.LogWarningFormat("gest id={0} has no layerpassive" , data.ID);
        } else {
            for (int i = 0; i < layerPassiveList.Count; i++) {
                PassiveObject po = new PassiveObject(layerPassiveList[i]);
                _passiveObjList.Add(po);
            }
        }
        Pos = pos;
        UID = uid;
        this.CurLayer = layer;
        CurLv = lv;
    }

    public int UID {
        get;private set;
    }

    public int GestID {
        get { return _data.ID; }
    }

    public SkillObject MountSkill {
        get { return _skObj; }
    }

    public int CurLayer {
        get {
            return _curLayer;
        }
        set {
            _curLayer = Mathf.Clamp(value, GameDef.MIN_PASSIVE_LAYER, GameDef.MAX_PASSIVE_LAYER);
        }
    }

    public int CurLv {
        get;private set;
    }

    public int Pos {
        get;private set;
    }

    public void OnSetPassive(BattleEntity entity) {
        // Everything is offset first, so a repeated call starts from all passives offset.
        OffSetPassive();
        // Indices run from MIN_PASSIVE_LAYER up to but excluding the current layer, capped by the
        // list length; with layer 3 and five passives, indices from the minimum through 2 are set.
        for (int i = GameDef.MIN_PASSIVE_LAYER; i < _curLayer && i < _passiveObjList.Count; i++) {
            if (_passiveObjList[i] != null) {
                _passiveObjList[i].OnSet(entity);
            }
        }
    }

    public void OffSetPassive() {
        foreach (var item in _passiveObjList) {
            item.OffSet(null);
        }
    }

    public string GetDesc() {
        return this._data.Desc;
    }

    public string GetIcon() {
        return this._data.Icon;
    }

    public int GetSkillCD() {
        return _skObj.GetCD();
    }

    public ZhaoShiTag GetZhaoShiTag() {
        return (ZhaoShiTag)this._skObj.Data.ZhaoShiType;
    }

    public string GetName() {
        return this._data.Name;
    }
}
