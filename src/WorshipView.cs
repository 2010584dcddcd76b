/*
 * Runs the worship draw screen, which has three tiers. Each tier's cost is paid with a configured
 * item when the player holds enough of it, and otherwise with silver or gold. A tier button sends
 * a draw request. The server's reply arrives through the "UpdatePanel" event and plays an effect,
 * which is told whether any reward is orange quality or better. After the effect, the result panel
 * opens and a pooled row is spawned for each reward. The Get and Next buttons appear only once
 * rotateCount, the number of rows still waiting for their tween callback, reaches zero. The item
 * atlas must finish loading before updateUI runs, because updateUI reads icons from _sp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;
using pellanix;
using pellanix.ui;
using cfg;
using sj;
using Game.Data;
using Pb;
using LanlaFen.Utils;
using DG.Tweening;

public class WorshipView : UIBaseViewCtr
{
    public GameObject TopPanel;
    public GameObject DownPanel;

    public Button Btn1;
    public Image ItemIcon1;
    public Text Count1;

    public Button Btn2;
    public Image ItemIcon2;
    public Text Count2;

    public Button Btn3;
    public Image ItemIcon3;
    public Text Count3;

    public CanvasGroup Panel;

    public Transform PanelBG;
    public ScrollRect Scroll;
    public Button GetBtn;
    public Button NextBtn;

    public EasyObjectPool ObjectPool;

    public Button ReturnBtn;

    public WorshipEffect Eff;

    /// <summary>
    /// Indexed by the integer value of a reward's QualityType to pick its frame sprite.
    /// </summary>
    public Sprite[] QuaSps;

    /// <summary>
    /// The integer value is sent to the server as Rank, and the reply's Rank is cast back to this
    /// type.
    /// </summary>
    public enum WorshipType
    {
        Tp1 = 1,
        Tp2 = 2,
        Tp3 = 3
    }

    /// <summary>
    /// Stays null until the async atlas load in StartShowWindow succeeds.
    /// </summary>
    private SpriteAtlas _sp;

    /// <summary>
    /// Rows spawned for the current result. They are despawned when the next result arrives.
    /// </summary>
    private List<PoolObject> _items = new List<PoolObject>();

    /// <summary>
    /// Rows whose rotate-tween callback has not fired yet; the Get and Next buttons wait for this
    /// to reach zero.
    /// </summary>
    private int rotateCount = 0;
    /// <summary>
    /// Tier of the latest request or reply. Next repeats this tier.
    /// </summary>
    private WorshipType _tp;

    public override UIViewData viewData
    {
        get
        {
            if(_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIWorshipView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }
            return _viewData;
        }
    }

    /// <summary>
    /// Checks condition 100006 from config. If the condition exists and fails, the failure text is
    /// shown and the view stays closed. If config has no such condition, the view opens.
    /// </summary>
    public override bool canOpen(params object[] data)
    {
        var condition = Singleton<GameMainManager>.instance.config.GetConditionByID(100006, null);
        string delContent = string.Empty;
        if(condition != null && !condition.GetIsPass(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config, out delContent))
        {
            Tips.Show(delContent);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Listeners are added once per component, so the mapping from each button to its tier is fixed
    /// here.
    /// </summary>
    void Awake()
    {
        Btn1.onClick.AddListener(() =>
        {
            onClickedWorshipBtn(WorshipType.Tp1);
        });

        Btn2.onClick.AddListener(() =>
        {
            onClickedWorshipBtn(WorshipType.Tp2);
        });

        Btn3.onClick.AddListener(() =>
        {
            onClickedWorshipBtn(WorshipType.Tp3);
        });

        GetBtn.onClick.AddListener(onClickedGetBtn);

        NextBtn.onClick.AddListener(onClickedNextBtn);

        ReturnBtn.onClick.AddListener(OnClickClose);
    }

    /// <summary>
    /// The listener exists only while the view is enabled, so draw results that arrive while it is
    /// disabled are ignored. The add and remove calls must use the same event name and handler.
    /// </summary>
    private void OnEnable()
    {
        EventDispatcher.AddEventListener<GS2CDrawLotteryRetMsg>("UpdatePanel", updatePanel);
    }

    private void OnDisable()
    {
        EventDispatcher.RemoveEventListener<GS2CDrawLotteryRetMsg>("UpdatePanel", updatePanel);
    }

    /// <summary>
    /// If the atlas load returns null, the costs are not drawn and the panel and effect keep their
    /// previous state.
    /// </summary>
    protected override void StartShowWindow(object[] data)
    {
        var path = FilePathTools.GetSpriteAtlasPath("Icon_Items");
        MonoSingleton<pellanix.assets.AssetsManager>.instance.LoadAssetAsync<SpriteAtlas>(path, sp =>
        {
            if(sp != null)
            {
                _sp = sp;
                updateUI();
                Panel.gameObject.SetActive(false);
                Eff.Reset();
            }
        });
    }

    /// <summary>
    /// For each tier, a cost config with exactly two entries, [type id, required count], shows the
    /// item's icon and required count when the player holds enough. Otherwise the tier falls back
    /// to a currency icon and currency cost. Example: with args [X, 2] and 5 held, the icon is X's
    /// and the text is "2"; with 1 held, the currency cost is shown.
    /// </summary>
    private void updateUI()
    {
        var gDefine = Singleton<GameMainManager>.instance.config.GlobalData;

        bool check = false;
        if(gDefine.WorshipRank1CostItemArgs.Count == 2)
        {
            PropsData data = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(gDefine.WorshipRank1CostItemArgs[0]);
            if(data != null && data.Count >= gDefine.WorshipRank1CostItemArgs[1])
            {
                check = true;

                ItemIcon1.sprite = _sp.GetSprite(data.Icon);
                Count1.text = gDefine.WorshipRank1CostItemArgs[1].ToString();
            }
        }

        if(!check)
        {
            ItemIcon1.sprite = _sp.GetSprite("yinliang");
            Count1.text = gDefine.WorshipRank1Cost.ToString();
        }

        // The flag is reset for each tier, so an item match on one tier cannot suppress another
        // tier's fallback.
        check = false;
        if(gDefine.WorshipRank2CostItemArgs.Count == 2)
        {
            PropsData data = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(gDefine.WorshipRank2CostItemArgs[0]);
            if(data != null && data.Count >= gDefine.WorshipRank2CostItemArgs[1])
            {
                check = true;
                ItemIcon2.sprite = _sp.GetSprite(data.Icon);
                Count2.text = gDefine.WorshipRank2CostItemArgs[1].ToString();
            }
        }

        if(!check)
        {
            ItemIcon2.sprite = _sp.GetSprite("yuanbao");
            Count2.text = gDefine.WorshipRank2Cost.ToString();
        }


        check = false;
        if(gDefine.WorshipRank3CostItemArgs.Count == 2)
        {
            PropsData data = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(gDefine.WorshipRank3CostItemArgs[0]);
            if(data != null && data.Count >= gDefine.WorshipRank3CostItemArgs[1])
            {
                check = true;
                ItemIcon3.sprite = _sp.GetSprite(data.Icon);
                Count3.text = gDefine.WorshipRank3CostItemArgs[1].ToString();
            }
        }

        if(!check)
        {
            ItemIcon3.sprite = _sp.GetSprite("yuanbao");
            Count3.text = gDefine.WorshipRank3Cost.ToString();
        }
    }

    /// <summary>
    /// Hides the tier panels, despawns the old rows and resets the counter before the effect plays.
    /// The reward rows are built only after the effect callback and then the 0.2s grow of the
    /// background. The mask stays fully transparent during the grow and becomes 30% black
    /// afterwards.
    /// </summary>
    private void updatePanel(GS2CDrawLotteryRetMsg msg)
    {
        TopPanel.SetActive(false);
        DownPanel.SetActive(false);
        //clear
        foreach(var obj in _items)
        {
            obj.Despawn();
        }
        _items.Clear();

        rotateCount = 0;

        Eff.Play(checkContainGoodReward(msg), () =>
        {
            Panel.gameObject.SetActive(true);

            Scroll.gameObject.SetActive(false);

            GetBtn.gameObject.SetActive(false);
            NextBtn.gameObject.SetActive(false);

            Color col = Color.black;
            col.a = 0;

            Image mask = Panel.GetComponent<Image>();
            mask.color = col;

            PanelBG.localScale = new Vector3(1, 0, 1);
            PanelBG.DOScaleY(1, 0.2f).OnComplete(() =>
            {
                col.a = 0.3f;
                mask.color = col;
                Scroll.gameObject.SetActive(true);

                // Taken from the reply rather than the click, so Next repeats the tier the server
                // actually drew.
                _tp = (WorshipType)msg.Rank;

                foreach(var info in msg.InfoList)
                {
                    PoolObject item = ObjectPool.Spawn<PoolObject>("reward_item");
                    WorshipRewardItem rItem = item.GetComponent<WorshipRewardItem>();

                    // Category 1 is props and 2 is equipment. A row of any other category is still
                    // spawned and parented but gets no data and is not counted.
                    if(info.Category == 1)
                    {
                        PropsData data = new PropsData(info.TypeID, info.Count);
                        if(data != null)
                        {
                            rItem.Qua.sprite = QuaSps[(int)data.Qua];
                            rItem.Name.text = string.Format("{0}x{1}", data.Name, info.Count);
                            rItem.Icon.SetSpriteName(data.SpriteName, data.SpriteAtlasName);

                            // Rows below orange start their tween here. Orange and better rows are
                            // counted but not started here, so the buttons stay hidden until each
                            // of them reports completion.
                            rItem.RotateTweenComplateHandler = rotateHandler;
                            rotateCount++;

                            if(data.Qua < QualityType.Orange)
                            {
                                rItem.PlayTween();
                            }
                        }
                    }
                    else if(info.Category == 2)
                    {
                        EquipData data = new EquipData(info.TypeID);
                        if(data != null)
                        {
                            rItem.Qua.sprite = QuaSps[(int)data.Qua];
                            rItem.Name.text = string.Format("{0}x{1}", data.Name, info.Count);
                            rItem.Icon.SetSpriteName(data.SpriteName, data.SpriteAtlasName);

                            rItem.RotateTweenComplateHandler = rotateHandler;
                            rotateCount++;

                            if(data.Qua < QualityType.Orange)
                            {
                                rItem.PlayTween();
                            }
                        }
                    }

                    // With worldPositionStays false, the row keeps its local layout values under
                    // the scroll content.
                    item.transform.SetParent(Scroll.content, false);

                    _items.Add(item);
                }

                // Shows both buttons at once when no row was counted, such as for an empty reward
                // list.
                GetBtn.gameObject.SetActive(rotateCount <= 0);
                NextBtn.gameObject.SetActive(rotateCount <= 0);
            });
            
        });
    }

    /// <summary>
    /// Called once per counted row when its rotate tween completes. Example: with 3 counted rows,
    /// the third call shows both buttons.
    /// </summary>
    private void rotateHandler()
    {
        rotateCount--;

        if(rotateCount <= 0)
        {
            GetBtn.gameObject.SetActive(true);
            NextBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Stops at the first orange-or-better entry. An empty list returns false.
    /// </summary>
    private bool checkContainGoodReward(GS2CDrawLotteryRetMsg msg)
    {
        foreach(var info in msg.InfoList)
        {
            if(checkGoodReward(info))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Builds a data object from the type id only to read its quality. Categories other than 1 and
    /// 2 count as not good.
    /// </summary>
    private bool checkGoodReward(GS2CDrawLotteryRetMsg.Types.ItemInfo info)
    {
        if(info.Category == 1)
        {
            PropsData data = new PropsData(info.TypeID, info.Count);
            if(data != null && data.Qua >= QualityType.Orange)
            {
                return true;
            }
        }
        else if(info.Category == 2)
        {
            EquipData data = new EquipData(info.TypeID);
            if(data != null && data.Qua >= QualityType.Orange)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The item cost is tried first and, when held, its InstanceID is sent. Otherwise tier 1 is
    /// checked against silver and tiers 2 and 3 against gold. A shortfall shows a tip and sends
    /// nothing; a currency payment is sent with item id 0.
    /// </summary>
    private void onClickedWorshipBtn(WorshipType tp)
    {
        _tp = tp;

        var item = queryItemData(_tp);
        if(item != null)
        {
            sendWorshipMsg(_tp, item.InstanceID);
        }
        else
        {
            var globalDefine = Singleton<GameMainManager>.instance.config.GlobalData;
            var userData = Singleton<GameMainManager>.instance.userData;

            bool flag = false;

            if(_tp == WorshipType.Tp1)
            {
                flag = userData.Silver >= globalDefine.WorshipRank1Cost;
                if(!flag)
                {
                    Tips.Show("银两不足");
                }
            }
            else if(_tp == WorshipType.Tp2)
            {
                flag = userData.Gold >= globalDefine.WorshipRank2Cost;
                if(!flag)
                {
                    Tips.Show("元宝不足");
                }
            }
            else if(_tp == WorshipType.Tp3)
            {
                flag = userData.Gold >= globalDefine.WorshipRank3Cost;
                if(!flag)
                {
                    Tips.Show("元宝不足");
                }
            }

            if(flag)
            {
                sendWorshipMsg(_tp, 0);
            }
        }
    }

    /// <summary>
    /// Tweens the result panel away, and only then restores the tier panels, resets the effect and
    /// redraws the costs.
    /// </summary>
    private void onClickedGetBtn()
    {
        panelCloseTween(() =>
        {
            TopPanel.SetActive(true);
            DownPanel.SetActive(true);

            Eff.Reset();
            updateUI();
        });
    }

    /// <summary>
    /// Sends another draw of the same tier without closing the result panel or showing the tier
    /// panels. The effect reset and cost redraw run right after the request is sent.
    /// </summary>
    private void onClickedNextBtn()
    {
        onClickedWorshipBtn(_tp);
        Eff.Reset();
        updateUI();
    }

    /// <summary>
    /// Hides the background and buttons, then slides the scroll up 300 while fading it out over
    /// 0.5s. On completion it restores the scroll's position and alpha, the background and the
    /// buttons, so the next result opens from the default layout.
    /// </summary>
    private void panelCloseTween(UnityAction onComplate)
    {
        PanelBG.gameObject.SetActive(false);

        GetBtn.gameObject.SetActive(false);
        NextBtn.gameObject.SetActive(false);

        Tweener tween1 = Scroll.transform.DOLocalMoveY(300, 0.5f);

        var cp = Scroll.GetComponent<CanvasGroup>();
        Tweener tween2 = cp.DOFade(0, 0.5f);

        Sequence seq = DOTween.Sequence();
        seq.Append(tween1).Join(tween2).OnComplete(() =>
        {
            Panel.gameObject.SetActive(false);
            PanelBG.gameObject.SetActive(true);
            Scroll.transform.localPosition = Vector3.zero;
            cp.alpha = 1;

            GetBtn.gameObject.SetActive(true);
            NextBtn.gameObject.SetActive(true);

            onComplate();
        });
    }

    /// <summary>
    /// Returns false whenever the tier's item requirement is not met. Otherwise the result depends
    /// only on the tier's currency comparison.
    /// </summary>
    private bool checkCondition(WorshipType tp)
    {
        var globalDefine = Singleton<GameMainManager>.instance.config.GlobalData;
        var userData = Singleton<GameMainManager>.instance.userData;

        PropsData item = queryItemData(tp);
        if(item != null)
        {
            if(tp == WorshipType.Tp1)
            {
                return userData.Silver >= globalDefine.WorshipRank1Cost;
            }
            else if(tp == WorshipType.Tp2)
            {
                return userData.Gold >= globalDefine.WorshipRank2Cost;
            }
            else
            {
                return userData.Gold >= globalDefine.WorshipRank3Cost;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the held item only when its count reaches the configured amount, and null otherwise.
    /// Tp3 and any other value read the rank-3 config.
    /// </summary>
    private PropsData queryItemData(WorshipType tp)
    {
        var userData = Singleton<GameMainManager>.instance.userData;
        var globalDefine = Singleton<GameMainManager>.instance.config.GlobalData;

        if(tp == WorshipType.Tp1)
        {
            var item = userData.GetItemByTypeID(globalDefine.WorshipRank1CostItemArgs[0]);
            if(item != null && item.Count >= globalDefine.WorshipRank1CostItemArgs[1])
            {
                return item;
            }
        }
        else if(tp == WorshipType.Tp2)
        {
            var item = userData.GetItemByTypeID(globalDefine.WorshipRank2CostItemArgs[0]);
            if(item != null && item.Count >= globalDefine.WorshipRank2CostItemArgs[1])
            {
                return item;
            }
        }
        else
        {
            var item = userData.GetItemByTypeID(globalDefine.WorshipRank3CostItemArgs[0]);
            if(item != null && item.Count >= globalDefine.WorshipRank3CostItemArgs[1])
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Hides the result panel before sending. Analytics records a purchase at the configured cost
    /// for tiers 2 and 3 only, whatever the payment method.
    /// </summary>
    private void sendWorshipMsg(WorshipType tp, int id)
    {
        Panel.gameObject.SetActive(false);

        C2GSDrawLotteryMsg msg = new C2GSDrawLotteryMsg();
        msg.Rank = (int)tp;
        msg.ItemID = id;

        var globalDefine = Singleton<GameMainManager>.instance.config.GlobalData;
        if(tp == WorshipType.Tp2)
        {
            Singleton<GameMainManager>.instance.Analytics.OnPurchase("Worship_Tp2", 1, globalDefine.WorshipRank2Cost);
        }
        else if(tp == WorshipType.Tp3)
        {
            Singleton<GameMainManager>.instance.Analytics.OnPurchase("Worship_Tp3", 1, globalDefine.WorshipRank3Cost);
        }

        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSDrawLotteryMsg_ID, msg);
        Debug.Log("=====send msg : " + Enum.GetName(typeof(MsgDef), MsgDef.C2GSDrawLotteryMsg_ID) + "\n data:" + msg);
    }
}
