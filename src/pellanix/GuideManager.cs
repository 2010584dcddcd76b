/*
 * Runs the tutorial as a tree of steps built from the NewGuide config. Init turns each config row
 * into a GuideData, wraps it in a dialog or UI-opening command and attaches it to its parent, then
 * starts the data-less root. An entered step listens for screen, level, quest and battle events
 * and runs its action once every configured condition holds. On Continue it passes control to all
 * its children. When a branch ends, game speed is reset and the branch's states are saved, so
 * finished steps are skipped on the next start.
 */
using cfg;
using pellanix.events;
using pellanix.ui;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace pellanix
{
    public class GuideManager : MonoSingleton<GuideManager>
    {
        private Dictionary<int, GuideCmd> dic;
        /// <summary>
        /// Entry node without data; executing it only starts its children.
        /// </summary>
        private GuideCmd root = new GuideCmd();

        public override void Awake()
        {
            base.Awake();
        }

        public void Init()
        {
            dic = new Dictionary<int, GuideCmd>();
            // Rows must list a parent before its children, because AddGuide looks the parent up in
            // dic and throws if it is absent. A repeated ID also throws on Add.
            var list = GameMainManager.instance.config.NewGuide;
            for (int i = 0; i < list.Count; i++)
            {
                GuideData data = new GuideData(list[i]);
                AddGuide(data);
            }
            // Steps already saved as Executed are passed through, so play resumes at the first
            // unfinished step of each branch.
            root.Excute();
        }

        public void AddGuide(GuideData data)
        {
            GuideCmd cmd;
            // A row with no OpenUI becomes a dialog step; any other value becomes a UI-opening
            // step.
            if (data.OpenUI == UISettings.UIViewID.Nune)
            {
                cmd = new DialogCmd();
            }
            else
            {
                cmd = new OpenUICmd();
            }
            cmd.SetData(data);
            // A ParentID of 0 or less attaches the step to the root.
            if (data.ParentID > 0)
            {
                cmd.Parent = dic[data.ParentID];
            }
            else
            {
                cmd.Parent = root;
            }
            dic.Add(data.ID, cmd);
        }
    }

    public class GuideData
    {
        /// <summary>
        /// A step moves Unexecute, Wait (entered, waiting for conditions), Executing (action
        /// running), Executed. The saved value is the enum's integer, 0 to 3.
        /// </summary>
        public enum State
        {
            Unexecute,
            Wait,
            Executing,
            Executed
        }

        public int ID { get; set; }
        public int ParentID { get; set; }
        public UISettings.UIViewID UIId { get; set; }
        public int CurLv { get; set; }
        public int CurQuest { get; set; }
        public int BattleType { get; set; }
        public int BattleParam { get; set; }
        public int HandleType { get; set; }
        public string Target { get; set; }
        public string Target2 { get; set; }
        public int Shap { get; set; }
        public Vector2 Offset { get; set; }
        public Vector2 Size { get; set; }
        public UISettings.UIViewID OpenUI { get; set; }
        public List<int> OpenUIParam { get; set; }
        public Vector2 DialogPos { get; set; }
        public string SpeakerName { get; set; }
        public string DialogStr { get; set; }
        public string Portrait { get; set; }
        public int BattleTrigger { get; set; }
        public string Remark { get; set; }
        public State GuideState { get; set; }

        public GuideData()
        {

        }

        public GuideData(NewGuideDefine def)
        {
            ID = def.ID;
            ParentID = def.ParentID;
            UIId = (UISettings.UIViewID)def.UIId;
            CurLv = def.CurLv;
            CurQuest = def.CurQuest;
            BattleType = def.BattleType;
            BattleParam = def.BattleParam;
            HandleType = def.HandleType;
            Target = def.Target;
            Target2 = def.Target2;
            Shap = def.Shap;
            Remark = def.Mark;

            // Coordinates are stored as "x,y", so "12.5,-3" becomes (12.5, -3); an empty field
            // leaves the vector at zero.
            if (!string.IsNullOrEmpty(def.Offset))
            {
                var strs = def.Offset.Split(',');
                Offset = new Vector2(float.Parse(strs[0], CultureInfo.InvariantCulture), float.Parse(strs[1], CultureInfo.InvariantCulture));
            }
            if (!string.IsNullOrEmpty(def.Size))
            {
                var strs = def.Size.Split(',');
                Size = new Vector2(float.Parse(strs[0], CultureInfo.InvariantCulture), float.Parse(strs[1], CultureInfo.InvariantCulture));
            }
            if (!string.IsNullOrEmpty(def.DialogPos))
            {
                var strs = def.DialogPos.Split(',');
                DialogPos = new Vector2(float.Parse(strs[0], CultureInfo.InvariantCulture), float.Parse(strs[1], CultureInfo.InvariantCulture));
            }
            OpenUI = (UISettings.UIViewID)def.OpenUI;
            if (!string.IsNullOrEmpty(def.OpenUIParam))
            {
                // A list such as "3,7" becomes [3, 7]; when the field is empty, OpenUIParam stays
                // null.
                var strs = def.OpenUIParam.Split(',');
                OpenUIParam = new List<int>();
                foreach (var s in strs)
                {
                    OpenUIParam.Add(int.Parse(s));
                }
            }
            SpeakerName = def.SpeakerName;
            DialogStr = def.DialogStr;
            Portrait = def.Portrait;
            BattleTrigger = def.BattleTrigger;
            // Restores saved progress, so a step finished in an earlier run starts as Executed.
            GuideState = GetSavedState();
        }

        public State GetSavedState()
        {
            Dictionary<string, string> state = LocalDatasManager.GuideState;
            state.TryGetValue(ID.ToString(), out string strState);

            if (string.IsNullOrEmpty(strState))
            {
                // A missing entry counts as 0 (Unexecute); a saved "3" reads back as Executed.
                strState = "0";
            }
            return (State)int.Parse(strState);
        }

        public void SaveState()
        {
            var state = LocalDatasManager.GuideState;
            // Only an absent key is written; a step that is already saved keeps its stored value.
            if (!state.ContainsKey(ID.ToString()))
            {
                state.Add(ID.ToString(), ((int)GuideState).ToString());
            }
            LocalDatasManager.GuideState = state;
        }
    }

    /// <summary>
    /// One tutorial step as a tree node; subclasses supply the action in OnExcute and its cleanup
    /// in OnClear.
    /// </summary>
    public class GuideCmd : BaseTree<GuideCmd>
    {
        protected GuideData data;
        /// <summary>
        /// The last battle seen through BATTLE_EVENT, the ID picked for its battle type, and the
        /// trigger code (0 enter, 1 win, 2 loss). These start empty or zero, so a battle condition
        /// fails until an event arrives.
        /// </summary>
        private BattleBaseData battleData;
        private int battleParam;
        private int battleTrigger;

        public void SetData(GuideData data)
        {
            this.data = data;
        }

        public GuideData GetData()
        {
            return data;
        }

        public void Excute()
        {
            if (data != null)
            {
                Debug.LogFormat("[guide] 进入引导 id = {0} {1}", data.ID, data.Remark);
            }
            // The root (no data) and steps finished in an earlier run go straight to their
            // children.
            if (data == null || data.GuideState == GuideData.State.Executed)
            {
                Continue();
            }
            else
            {
                // Wait must be set before OnEnter, because TryExcute acts only on steps in Wait.
                data.GuideState = GuideData.State.Wait;
                OnEnter();
            }
        }

        public void Continue()
        {
            if (data != null)
            {
                Debug.LogFormat("[guide] 引导结束 id = {0} {1}", data.ID, data.Remark);
            }
            // OnExit runs before the state becomes Executed, because TryClear calls OnClear only
            // for a step still Executing. The guard also stops a second Continue from removing the
            // listeners again.
            if (data != null && data.GuideState != GuideData.State.Executed)
            {
                OnExit();
                data.GuideState = GuideData.State.Executed;
            }

            // Every child is started, so sibling steps run side by side; a leaf ends its branch
            // with OnEndExit.
            int count = GetChildCount();
            for (int i = 0; i < count; i++)
            {
                var child = GetChild(i);
                child.Excute();
            }
            if (count == 0)
            {
                OnEndExit();
            }
        }

        //跳过
        public void JumpOut()
        {
            // Skips this step and its whole subtree: each one is marked Executed, and each leaf
            // saves its chain, so skipped steps stay skipped.
            Debug.Log("Jump to " + data.ID);
            // A step that was never entered has no listeners to remove, so OnExit is skipped for
            // it.
            if (data.GuideState != GuideData.State.Unexecute)
            {
                OnExit();
            }
            data.GuideState = GuideData.State.Executed;

            int count = GetChildCount();
            for (int i = 0; i < count; i++)
            {
                var child = GetChild(i);
                child.JumpOut();
            }
            if (count == 0)
            {
                OnEndExit();
            }
        }

        protected virtual void OnEnter()
        {
            // Each condition set in the row adds its listener, and OnExit removes the same set, so
            // the condition fields must not change while a step waits.
            if (data.UIId > 0)
            {
                EventDispatcher.instance.AddEventListener<UISettings.UIViewID>("OPEN_UI", OnCurUIChange);
                EventDispatcher.instance.AddEventListener<UISettings.UIViewID>("CLOSE_UI", OnCurUIChange);
            }

            if (data.CurQuest > 0)
            {
                EventDispatcher.instance.AddEventListener("UPDATE_QUEST", OnConditionChange);
            }

            if (data.CurLv > 0)
            {
                EventDispatcher.instance.AddEventListener("UPDATE_LV", OnConditionChange);
            }

            if (data.BattleType > 0)
            {
                EventDispatcher.instance.AddEventListener<BattleEvent>("BATTLE_EVENT", OnBattleEvent);
            }

            // Checked once right away, in case the conditions already hold when the step is
            // entered.
            TryExcute();
        }

        protected virtual void OnExit()
        {
            if (data.UIId > 0)
            {
                EventDispatcher.instance.RemoveEventListener<UISettings.UIViewID>("OPEN_UI", OnCurUIChange);
                EventDispatcher.instance.RemoveEventListener<UISettings.UIViewID>("CLOSE_UI", OnCurUIChange);
            }

            if (data.CurQuest > 0)
            {
                EventDispatcher.instance.RemoveEventListener("UPDATE_QUEST", OnConditionChange);
            }

            if (data.CurLv > 0)
            {
                EventDispatcher.instance.RemoveEventListener("UPDATE_LV", OnConditionChange);
            }
            if (data.BattleType > 0)
            {
                EventDispatcher.instance.RemoveEventListener<BattleEvent>("BATTLE_EVENT", OnBattleEvent);
            }

            TryClear();
        }

        protected virtual void OnEndExit()
        {
            //恢复时间速度
            Time.timeScale = 1;
            SaveData();
        }

        protected virtual void OnExcute()
        {

        }

        protected virtual void OnClear()
        {
        }

        private void SaveData()
        {
            // Ancestors are saved too. Continue marked each of them Executed before starting its
            // children, so the whole branch is stored as finished.
            data.SaveState();

            GuideCmd parent = this.Parent;
            while (parent != null)
            {
                if (parent.data != null)
                {
                    parent.data.SaveState();
                }
                parent = parent.Parent;
            }
        }

        private void TryExcute()
        {
            // Only a waiting step can fire, so the action runs at most once per entry.
            if (data.GuideState != GuideData.State.Wait)
            {
                return;
            }

            if (AchieveCondition())
            {
                data.GuideState = GuideData.State.Executing;
                // BattleTrigger 0 means the step fires on entering a battle; game time stays
                // frozen until the branch ends.
                if (data.BattleType > 0 && data.BattleTrigger == 0)
                {
                    Time.timeScale = 0;
                }
                OnExcute();
            }
        }

        private void TryClear()
        {
            if (data.GuideState != GuideData.State.Executing)
            {
                return;
            }
            OnClear();
        }

        private bool AchieveCondition()
        {
            Game.Data.UserData userData = GameMainManager.instance.userData;
            Game.Data.GameInfo gameInfo = GameMainManager.instance.gameInfo;
            // Every set condition must hold: the open window matches UIId, the hero level equals
            // CurLv exactly, and the quest is Accepted. && binds tighter than ||, so the battle
            // check fails when the type differs, when BattleParam is set and differs, or when the
            // trigger differs. Example: with BattleParam 0 and BattleTrigger 1, the check passes
            // only after a won battle of that type is quit.
            if ((data.UIId != 0 && (UIManager.Instance.curWindow == null || data.UIId != UIManager.Instance.curWindow.viewData.id)) ||
                (data.CurLv > 0 && data.CurLv != userData.defaultHero.Lev) ||
                (data.CurQuest > 0 && gameInfo.QuestInfo.GetQuest(data.CurQuest).State != QuestState.Accepted) ||
                (data.BattleType > 0 && (battleData == null || data.BattleType != (int)battleData.BattleType ||
                (data.BattleParam > 0 && data.BattleParam != battleParam || data.BattleTrigger != battleTrigger))))
            {
                return false;
            }
            return true;
        }

        private void OnBattleEvent(BattleEvent evt)
        {
            if (data.BattleType > 0)
            {
                battleData = evt.BattleData;
                // Battle types not listed here keep battleParam from the previous event.
                switch (battleData.BattleType)
                {
                    case BattleType.InstanceZones:
                        battleParam = battleData.StageID;
                        break;
                    case BattleType.Contest:
                        battleParam = battleData.NpcID;
                        break;
                    case BattleType.ResourcePointBoss:
                        battleParam = battleData.ResourcePointID;
                        break;
                    case BattleType.FavorBoss:
                        battleParam = battleData.FavorID;
                        break;
                    case BattleType.Arena:
                        battleParam = battleData.ArenaID;
                        break;
                    case BattleType.ClimbTowner:
                        battleParam = battleData.Floor;
                        break;
                    case BattleType.Wanted:
                        battleParam = battleData.WantedID;
                        break;
                    case BattleType.PublicPit:
                        battleParam = battleData.PitID;
                        break;
                }
                // Other event kinds keep the previous trigger.
                if (evt.Evt == BattleEvent.BattleEvt.ENTER_BATTLE)
                {
                    battleTrigger = 0;
                }
                else if (evt.Evt == BattleEvent.BattleEvt.QUIT_BATTLE)
                {
                    if (evt.IsWin)
                    {
                        battleTrigger = 1;
                    }
                    else
                    {
                        battleTrigger = 2;
                    }
                }
                
                TryExcute();
            }
        }

        private void OnConditionChange()
        {
            TryExcute();
        }

        private void OnCurUIChange(UISettings.UIViewID id)
        {
            // The guide's own view opening or closing is ignored, so showing the step does not run
            // the check again.
            if (id != UISettings.UIViewID.UIGuideView)
            {
                TryExcute();
            }
        }
    }
}
