/*
 * Runs a contest battle between the player's hero and a ContestDefine opponent. canOpen lets the
 * view open only when the user holds at least one of the contest item named in the global config.
 * StartShowWindow stores the define and resets the plate, names, HP sliders and portraits.
 * EnterAnimation ends by starting the plate's first spin. After each round the plate's
 * OnReturnResault event drives attack animations that remove one slider step from the side that
 * was hit. NextPlay then either starts another spin or ends the contest once a slider reaches
 * zero.
 */
using UnityEngine.UI;
using UnityEngine;
using pellanix.ui;
using DG.Tweening;
using gprotocol;
using Game.Data;
using pellanix;
using cfg;

public class UIContestBattleViewCtr : UIBaseViewCtr
{
    public Text heroNameText;
    public Text enemyNameText;
    public UIStepSlider heroSlider;
    public UIStepSlider enemySlider;

    public SpriteImage heroImg;
    public SpriteImage enemyImg;

    public GameObject heroEffect;
    public GameObject enemyEffect;

    public UIContestRotatePlate plate;

    private ContestDefine data;
    
    public override bool canOpen(params object[] data)
    {
        var propsData = pellanix.Singleton<GameMainManager>.instance.userData.GetItemByTypeID(pellanix.Singleton<GameMainManager>.instance.config.GlobalData.ContestItemID);
        bool result = propsData.Count > 0;

        if (!result)
        {
            // The tip shows the item's name with the text for "not enough" added to it.
            Tips.Show(string.Format("{0}不足", propsData.Name));
        }
        return result;
    }

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIContestBattleView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }
            return _viewData;
        }
    }

    void Awake()
    {
        heroEffect.SetActive(false);
        enemyEffect.SetActive(false);

        // The listener is registered once in Awake and keeps receiving every round's result from
        // the plate.
        plate.OnReturnResault.AddListener(OnReturnResault);
    }


    protected override void StartShowWindow(object[] data)
    {
        // The `as` cast gives null for any other argument type, and UpdateUI reads data without a
        // null check.
        this.data = data[0] as ContestDefine;

        UpdateUI(this.data);
    }

    protected override void EnterAnimation(System.Action onComplete)
    {
        canvasGroup.alpha = 0;
        Sequence seq = DOTween.Sequence();
        seq.Append(canvasGroup.DOFade(1, 0.5f));
        // Both inserts start at 1.0s, which leaves a 0.5s gap after the fade. Because of From(),
        // each portrait starts 1000 units off to its own side and slides back to where it was laid
        // out.
        seq.Insert(1.0f, (heroImg.transform.parent as RectTransform).DOAnchorPosX(-1000, 1.5f).SetEase(Ease.OutExpo).From());
        seq.Insert(1.0f, (enemyImg.transform.parent as RectTransform).DOAnchorPosX(1000, 1.5f).SetEase(Ease.OutQuart).From());
        // This callback runs once the portrait slides end, at about 2.5s. Only then does the plate
        // show itself and start the first spin, timed by the define's Millisecond value.
        seq.AppendCallback(delegate
        {
            plate.StartShow();
            plate.StartRandom(this.data.Millisecond);
            onComplete();
        });
    }
    

    protected override void ExitAnimation(System.Action onComplete)
    {
        base.ExitAnimation(onComplete);
    }
    void UpdateUI(ContestDefine data)
    {
        plate.Init();
        heroNameText.text = pellanix.Singleton<GameMainManager>.instance.userData.Name;
        enemyNameText.text = data.Name;
        
        // AllStep and CurtStep both start at the HP value, and each hit removes exactly one step.
        // So HP is a count of hits: MyHP = 3 means the hero loses after three hits.
        heroSlider.AllStep = data.MyHP;
        heroSlider.CurtStep = data.MyHP;
        enemySlider.AllStep = data.EnemyHP;
        enemySlider.CurtStep = data.EnemyHP;

        string heroSpritePath = FilePathTools.GetRoleSpritePath(pellanix.Singleton<GameMainManager>.instance.userData.defaultHero.Texture);
        heroImg.SetPath(heroSpritePath);
        string enemySpritePath = FilePathTools.GetRoleSpritePath(data.Texture);
        enemyImg.SetPath(enemySpritePath);
    }


    /// <summary>
    /// The plate sends 1 when the player wins the round and -1 when the player loses or the timer
    /// runs out. It sends 0 when neither of those applies.
    /// </summary>
    void OnReturnResault(int resault)
    {
        if(resault > 0)
        {
            Attack(heroImg.transform.parent as RectTransform, new Vector2(100, -336), delegate 
            {
                enemySlider.CurtStep -= 1;
                (enemyImg.transform as RectTransform).DOShakePosition(0.5f, 20, 30, 90, false, true);
                // Turning the effect off before turning it on makes each hit enable it anew, even
                // if it was still active from the last hit.
                enemyEffect.SetActive(false);
                enemyEffect.SetActive(true);
                NextPlay();
            });
        }
        else if (resault < 0)
        {
            Attack(enemyImg.transform.parent as RectTransform, new Vector2(-100, -336), delegate 
            {
                heroSlider.CurtStep -= 1;
                (heroImg.transform as RectTransform).DOShakePosition(0.5f, 20, 30, 90, false, true);
                heroEffect.SetActive(false);
                heroEffect.SetActive(true);
                NextPlay();
            });
        }
        else
        {
            // On a draw both sides lunge at the same time toward mirrored points, and both sliders
            // drop. Only the hero's shake completion calls NextPlay, so the next round starts just
            // once, at about 1.3s.
            Attack(heroImg.transform.parent as RectTransform, new Vector2(-200, -336), delegate
            {
                enemySlider.CurtStep -= 1;
                (enemyImg.transform as RectTransform).DOShakePosition(0.5f, 20, 30, 90, false, true);
                enemyEffect.SetActive(false);
                enemyEffect.SetActive(true);
            });
            Attack(enemyImg.transform.parent as RectTransform, new Vector2(200, -336), delegate 
            {
                heroSlider.CurtStep -= 1;
                (heroImg.transform as RectTransform).DOShakePosition(0.5f, 20, 30, 90, false, true).OnComplete(delegate
                {
                    NextPlay();
                });
                heroEffect.SetActive(false);
                heroEffect.SetActive(true);
            });
        }
    }

    void Attack(RectTransform attacker, Vector2 attackPos, System.Action onComplate)
    {
        Vector2 pos = attacker.anchoredPosition;
        // The attacker first pulls back by half the distance to the target. For example, starting
        // at (-400,-336) with attackPos (100,-336), pullPos = (-400,-336) - (500,0)/2 =
        // (-650,-336).
        Vector2 pullPos = (attacker.anchoredPosition - (attackPos - attacker.anchoredPosition) / 2);
        Sequence seq = DOTween.Sequence();
        seq.Append(attacker.DOAnchorPos(pullPos, 0.3f).SetEase(Ease.OutSine));
        seq.Insert(0.0f, attacker.DOScale(1.1f, 0.3f));
        seq.Append(attacker.DOAnchorPos(attackPos, 0.5f).SetEase(Ease.InQuint));
        seq.Insert(0.3f, attacker.DOScale(1f, 0.5f).SetEase(Ease.InQuint));
        seq.Append(attacker.DOAnchorPos(pos, 0.5f).SetEase(Ease.OutQuint));
        // The callback fires at 0.8s, when the 0.3s pull and the 0.5s lunge have finished, so the
        // hit lands at impact. The 0.5s return after that is not waited for.
        seq.InsertCallback(0.8f, delegate
        {
            if (onComplate == null)
                return;
            onComplate();
        });
    }

    void NextPlay()
    {
        if (heroSlider.CurtStep <= 0 || enemySlider.CurtStep <= 0)
        {
            // The hero wins only while the hero's slider is above zero. A draw that takes both
            // sliders to zero therefore counts as a loss.
            ExitBattle(heroSlider.CurtStep > 0);
        }
        else
        {
            plate.StartRandom(this.data.Millisecond);
        }
    }

    void ExitBattle(bool isWin)
    {
        Debug.Log("====="+isWin);
        // The result is reported to the game model straight away, while the view waits 2 seconds
        // before closing.
        pellanix.Singleton<GameMainManager>.instance.GameModel.FinishContest(data.ID, isWin);
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(2f);
        seq.AppendCallback(delegate
        {
            Debug.Log(isWin);
            this.OnClickClose();
        });
    }
}
