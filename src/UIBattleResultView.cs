/*
 * Shows the end-of-battle screen. StartShowWindow reads a BattleResultData from the first
 * argument, sets the win or lose icon and the reward texts, starts loading the role sprite and
 * hides the record panel. EnterAnimation then hides every part and plays one DOTween sequence that
 * reveals them in stages, and it calls onComplete only at the end. EnterAnimation reads the data
 * field directly, so StartShowWindow must already have set it. The return button closes the view
 * and quits the battle, and the record button fills the record panel from the battle record
 * manager.
 */
using UnityEngine;
using pellanix.ui;
using DG.Tweening;
using Game.Data;
using gprotocol;
using pellanix;
using pellanix.assets;

public class UIBattleResultView : UIBaseViewCtr
{
    public UnityEngine.UI.Image EntityIcon;
    public UnityEngine.UI.Image WinIcon;
    public UnityEngine.UI.Image BG;

    /// <summary>
    /// Only indexes 0 and 1 are read: StartShowWindow uses Icons[0] on a loss and Icons[1] on a
    /// win.
    /// </summary>
    public Sprite[] Icons;
    public Sprite[] roleSprites;

    public RecordPanel recordPanel;

    public GameObject ResPanel;
    /// <summary>
    /// The parent of each reward text is the row that EnterAnimation hides and later shows.
    /// </summary>
    public UnityEngine.UI.Text YinYuan;
    public UnityEngine.UI.Text LingWu;
    public UnityEngine.UI.Text Exp;
    public UnityEngine.UI.Text XiuWei;

    public GameObject LosePanel;
    public UnityEngine.UI.Button Btn1;
    public UnityEngine.UI.Button Btn2;
    public UnityEngine.UI.Button Btn3;
    public UnityEngine.UI.Button Btn4;

    public UnityEngine.UI.Button ReturnBtn;
    public UnityEngine.UI.Button RecordingBtn;
    
    

    /// <summary>
    /// Set in StartShowWindow, then read by the animation callbacks in EnterAnimation.
    /// </summary>
    private BattleResultData data;


    


    private void Awake()
    {
        ReturnBtn.onClick.AddListener(OnClickBackBtn);
        RecordingBtn.onClick.AddListener(ShowRecordPanel);
        Btn1.onClick.AddListener(delegate
        {
        });
        Btn2.onClick.AddListener(delegate
        {
        });
        Btn3.onClick.AddListener(delegate
        {
        });
        Btn4.onClick.AddListener(delegate
        {
        });
    }

    protected override void EnterAnimation(System.Action onComplete)
    {
        // Everything starts hidden, and the sequence below reveals it. The return and record
        // buttons stay hidden until the final callback, so they can't be pressed while the
        // animation plays.
        ResPanel.SetActive(false);
        LosePanel.SetActive(false);

        YinYuan.transform.parent.gameObject.SetActive(false);
        LingWu.transform.parent.gameObject.SetActive(false);
        Exp.transform.parent.gameObject.SetActive(false);
        XiuWei.transform.parent.gameObject.SetActive(false);
        ReturnBtn.gameObject.SetActive(false);
        RecordingBtn.gameObject.SetActive(false);

        // WinIcon's parent must carry an Image. It is used as a frame that fills in together with
        // the entity icon.
        var bgEntityIcon = WinIcon.transform.parent.GetComponent<UnityEngine.UI.Image>();

        var seq = DOTween.Sequence();
        BG.fillAmount = 0f;
        var tweenerBG = BG.DOFillAmount(1f, 0.3f);

        var pos = EntityIcon.transform.localPosition;
        // The designed position is saved in pos first. The icon then starts 1000 units to the left
        // and slides back to pos over 0.3s.
        EntityIcon.transform.localPosition = new Vector3(-1000, 0, 0);
        var tweenerEntityIcon2 = EntityIcon.transform.DOLocalMove(pos, 0.3f);

        bgEntityIcon.fillAmount = 0f;
        var tweenerBGEntityIcon = bgEntityIcon.DOFillAmount(1f, 0.3f);

        WinIcon.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        WinIcon.color = new Color(1f, 1f, 1f, 0);
        var tweenerWinIcon1 = WinIcon.transform.DOScale(1f, 0.3f).SetEase(Ease.InCirc);
        var tweenerWinIcon2 = WinIcon.DOFade(1f, 0.3f);

        var ResPanelImage = ResPanel.GetComponent<UnityEngine.UI.Image>();
        // A Y scale of zero lets the panel unfold vertically up to full height.
        ResPanelImage.transform.localScale = new Vector3(1, 0, 1);
        var tweenerResPanel = ResPanelImage.transform.DOScaleY(1f, 0.3f);

        
        // Append waits for the previous step, and Join runs alongside the last appended step. The
        // steps run as: background fill (0.3s), then icon slide with frame fill (0.3s), then win
        // icon shrink with fade-in (0.3s), then panel unfold (0.3s). The reward callback fires at
        // about 1.2s.
        seq.Append(tweenerBG).Append(tweenerEntityIcon2).Join(tweenerBGEntityIcon).Append(tweenerWinIcon1).Join(tweenerWinIcon2).Append(tweenerResPanel)
            .AppendCallback(delegate
        {
            // A row appears only when Rewards exists and its amount is above zero. For example,
            // Silver = 0 keeps the YinYuan row hidden even though StartShowWindow set its text.
            YinYuan.transform.parent.gameObject.SetActive(((this.data.Rewards != null) && (this.data.Rewards.Silver > 0)));
            LingWu.transform.parent.gameObject.SetActive((this.data.Rewards != null) && (this.data.Rewards.LingWu > 0));
            Exp.transform.parent.gameObject.SetActive((this.data.Rewards != null) && (this.data.Rewards.Exp > 0));
            XiuWei.transform.parent.gameObject.SetActive((this.data.Rewards != null) && (this.data.Rewards.XiuWei > 0));
        });
        // On a loss, the four lose-panel buttons are added after the reward callback. Because they
        // are joined, all four grow from zero height at the same time.
        if (!this.data.Win)
        {
            LosePanel.SetActive(true);
            Btn1.transform.localScale = new Vector3(1, 0, 1);
            // Each button needs a child named "holo". The child is hidden while its button grows
            // and is shown again when that button's tween completes.
            Transform btn1Holo = Btn1.transform.Find("holo");
            btn1Holo.gameObject.SetActive(false);
            var tweenerBtn1 = Btn1.transform.DOScale(1f, 0.3f).OnComplete(delegate {
                btn1Holo.gameObject.SetActive(true);                
            });

            Btn2.transform.localScale = new Vector3(1, 0, 1);
            Transform btn2Holo = Btn2.transform.Find("holo");
            btn2Holo.gameObject.SetActive(false);
            var tweenerBtn2 = Btn2.transform.DOScale(1f, 0.3f).OnComplete(delegate {
                btn2Holo.gameObject.SetActive(true);
            });

            Btn3.transform.localScale = new Vector3(1, 0, 1);
            Transform btn3Holo = Btn3.transform.Find("holo");
            btn3Holo.gameObject.SetActive(false);
            var tweenerBtn3 = Btn3.transform.DOScale(1f, 0.3f).OnComplete(delegate {
                btn3Holo.gameObject.SetActive(true);
            });

            Btn4.transform.localScale = new Vector3(1, 0, 1);
            Transform btn4Holo = Btn4.transform.Find("holo");
            btn4Holo.gameObject.SetActive(false);
            var tweenerBtn4 = Btn4.transform.DOScale(1f, 0.3f).OnComplete(delegate {
                btn4Holo.gameObject.SetActive(true);
            });
            
            seq.Append(tweenerBtn1).Join(tweenerBtn2).Join(tweenerBtn3).Join(tweenerBtn4);
        }
        // This callback is the last step on both the win and the lose path. It shows the
        // navigation buttons and tells the caller that the entry animation has finished.
        seq.AppendCallback(delegate
        {
            ReturnBtn.gameObject.SetActive(true);
            RecordingBtn.gameObject.SetActive(true);
            onComplete();
        });
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
    }

    public override UIViewData viewData
    {
        get
        {
            // The view data is built once and then cached in _viewData. It describes a Fixed view
            // whose show mode is DoNothing.
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIBattleResultView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.DoNothing
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] _data)
    {
        // The cast throws if the first argument is not a BattleResultData.
        this.data = (BattleResultData)_data[0];
        WinIcon.sprite = !this.data.Win ? Icons[0] : Icons[1];
        // When Rewards is null the texts keep their old values, but the animation callback keeps
        // those rows hidden anyway.
        if (this.data.Rewards != null)
        {
            YinYuan.text = this.data.Rewards.Silver.ToString();
            LingWu.text = this.data.Rewards.LingWu.ToString();
            Exp.text = this.data.Rewards.Exp.ToString();
            XiuWei.text = this.data.Rewards.XiuWei.ToString();
        }

        var path = FilePathTools.GetRoleSpritePath(this.data.Icon);
        // The load runs asynchronously, so the icon's sprite changes whenever the callback
        // arrives. That can happen while the entry animation is already playing.
        MonoSingleton<AssetsManager>.instance.LoadAssetAsync<Sprite>(path, (sp) =>
        {
            EntityIcon.sprite = sp;
        });
        recordPanel.Hide();
    }

    private void OnClickBackBtn()
    {
        // The view is closed first, and only then is the battle quit.
        this.OnClickClose();
        MonoSingleton<BattleManager>.instance.QuitBattle();
    }
    private void ShowRecordPanel()
    {
        recordPanel.Show();
        // The panel is shown first and then filled with the text from the record manager's
        // RecordString.
        recordPanel.UpdateRecord(Singleton<BattleRecordManager>.GetInstance().RecordString());
        
    }
}
