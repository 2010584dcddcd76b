/*
 * Builds and runs a Fungus flowchart at runtime from a DialogData tree. ShowDialog creates a Start
 * block (background fade-in, then a call) and one block per dialog node (stage show, conversation,
 * stage hide). Each node block then offers menu options to its child blocks, or, for a leaf, calls
 * an End block that fades out and stops the flowchart. A static variables dictionary seeds the
 * flowchart's string variables, including player name and portrait. OnCommandExecute follows
 * execution: conversations add to sayCount and dispatch SHOWING_DIALOG, and StopFlowchart triggers
 * Hide. Hide reports average time per line, deactivates children, fires the completion callback
 * once and re-enables UI.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Analytics;
using Fungus;
using pellanix;
using pellanix.assets;
using pellanix.events;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    private const string PLAYER_NAME_KEY = "PlayerName";
    private const string PLAYER_PORTRAIT_KEY = "PlayerPortrait";
    /// <summary>
    /// Static, so values outlive any one DialogManager instance, and the first value stored for a
    /// key wins.
    /// </summary>
    private static Dictionary<string, string> variables = new Dictionary<string, string>();
    private static DialogManager _instance;
    private Flowchart _flowchart;
    private Stage _stage;
    private CustomSayDialog _sayDialog;
    private SpriteRenderer backGround;

    private const string layerName = "Dialog";

    private Dictionary<string, Character> charactorList = new Dictionary<string, Character>();
    private Block endBlock;
    /// <summary>
    /// One-shot completion callback, cleared before it is invoked in Hide.
    /// </summary>
    private Action onComplate;
    /// <summary>
    /// Guards ShowDialog against starting a second dialog while one is running; cleared in Hide.
    /// </summary>
    private bool showing = false;
    private CustomConversationManager conversationManager;
    private DialogData dialog;

    private Command curCommand;

    /// <summary>
    /// startTimeTag and sayCount together let Hide compute the average seconds spent per spoken
    /// line.
    /// </summary>
    private float startTimeTag;
    private int sayCount;
    /// <summary>
    /// Existing keys are never overwritten: calling twice with "PlayerName" keeps the first value.
    /// Values only reach a flowchart when FlowChart creates it, so they apply to the next dialog,
    /// after ResetDialogManager destroys the current flowchart.
    /// </summary>
    public static void AddVariable(string key, string value)
    {
        if (variables == null)
        {
            variables = new Dictionary<string, string>();
        }

        if (!variables.ContainsKey(key))
        {
            variables.Add(key, value);
        }
    }
    
    public static void SetCharacterInfo(string name, string portrait)
    {
        // Both values must be non-empty, otherwise nothing is stored.
        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(portrait))
        {
            AddVariable(PLAYER_NAME_KEY, name);
            AddVariable(PLAYER_PORTRAIT_KEY, portrait);
        }
    }
    
    /// <summary>
    /// On first access, Init adds the component, and Unity runs Awake during AddComponent, which
    /// sets _instance before this getter returns.
    /// </summary>
    public static DialogManager Instance
    {
        get
        {
            if (_instance == null)
            {
                Init();
            }

            return _instance;
        }
    }

    private Flowchart FlowChart
    {
        get
        {
            // Created lazily; each stored variable becomes a StringVariable component on the
            // flowchart so SubstituteVariables can resolve it.
            if (_flowchart == null)
            {
                _flowchart = CreateFlowchart();
                foreach (string key in variables.Keys)
                {
                    StringVariable v = _flowchart.gameObject.AddComponent<StringVariable>();
                    v.Key = key;
                    v.Value = variables[key].ToString();
                    _flowchart.Variables.Add(v);
                }
            }

            return _flowchart;
        }
    }

    private Stage Stage => _stage;

    private CustomSayDialog SayDialog => _sayDialog;

    private SpriteRenderer BackGround
    {
        get
        {
            if (backGround == null)
            {
                backGround = CreateBackGround();
            }

            return backGround;
        }
    }

    private Transform Root => transform;

    /// <summary>
    /// 初始化
    /// </summary>
    static void Init()
    {
        // Placed at the world origin; the dialog camera, background and characters are all
        // parented under this root.
        GameObject root = new GameObject("DialogRoot");
        root.transform.position = Vector3.zero;
        root.AddComponent<DialogManager>();
    }

    private void Awake()
    {
        _instance = this;

        conversationManager = new CustomConversationManager();

        // Both prefabs load through callbacks that set _stage and _sayDialog, so Stage and
        // SayDialog stay null until those callbacks have run.
        CreateStage();
        CreateSayDialog();
        
        // Lets an external event skip the current conversation; the listener is removed in
        // OnDestroy.
        pellanix.Singleton<EventDispatcher>.instance.AddEventListener("JUMP_DIALOG", OnJumpDialog);
    }

    private void OnDestroy()
    {
        charactorList.Clear();
        endBlock = null;
        pellanix.Singleton<EventDispatcher>.instance.RemoveEventListener("JUMP_DIALOG", OnJumpDialog);
    }

    public void ShowDialog(DialogData dialog, Action onComplate)
    {
        // The callback is stored only when no dialog is showing; while one runs, both the callback
        // and the new dialog are ignored.
        if (!showing)
        {
            this.onComplate = onComplate;
        }
        ShowDialog(dialog);
    }

    /// <summary>
    /// The order matters. ResetDialogManager destroys the previous flowchart so FlowChart builds a
    /// fresh one. endBlock must exist before CreateDialogBlock, because leaf nodes call it. The
    /// Start block needs the dialog block as its target.
    /// </summary>
    public void ShowDialog(DialogData dialog)
    {
        if (showing)
        {
            return;
        }

        this.dialog = dialog;
        
        // Reset here, then raised by each conversation that executes and lowered in
        // CreateDialogBlock for every appended hide line.
        sayCount = 0;

        Show();

        ResetDialogManager();

        // Sets the background sprite to alpha 0 so the Start block's fade brings it in.
        SetBackGround(dialog.backGround);

        endBlock = CreatEndBlock();
        Block dialogBlock = CreateDialogBlock(dialog);
        Block startBlock = CreateStartBlock(dialogBlock);
        FlowChart.ExecuteBlock(startBlock);
    }

    private void Show()
    {
        // Unscaled time, so a paused or slowed timeScale does not distort the per-line timing.
        startTimeTag = Time.unscaledTime;
        showing = true;
        GameMainManager.instance.uiManager.DisableOperation();
        // Subscribed for the length of one dialog; Hide unsubscribes.
        BlockSignals.OnCommandExecute += OnCommandExecute;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.gameObject.SetActive(true);
        }
    }

    
    private void Hide()
    {
        // Average seconds per line, rounded up: 37 s over 4 lines gives 9.25, then 10, which falls
        // in the "6-10" bucket. Averages of 5 or less are sent as the number itself.
        float t = Time.unscaledTime - startTimeTag;
        int sayTime = Mathf.CeilToInt(t / sayCount);

        string time = string.Empty;
        if (sayTime > 20)
        {
            time = ">20";
        }
        else if (sayTime > 10)
        {
            time = "11-20";
        }
        else if (sayTime > 5)
        {
            time = "6-10";
        }
        else
        {
            time = sayTime.ToString();
        }

        GameMainManager.instance.Analytics.OnEvent(layerName, new Dictionary<string, object>()
        {
            {"id", dialog.id.ToString() },
            {"time", time},
        });

        // showing is cleared before the callback runs, so the callback may start another dialog.
        showing = false;
        FlowChart.StopAllBlocks();
        BlockSignals.OnCommandExecute -= OnCommandExecute;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            child.gameObject.SetActive(false);
        }

        if (onComplate != null)
        {
            // The field is cleared before invoking, so a callback set during the invocation is not
            // wiped afterwards.
            Action callback = onComplate;
            onComplate = null;
            callback();
        }

        GameMainManager.instance.uiManager.EnableOperation();
    }

    private void ResetDialogManager()
    {        
        endBlock = null;
        // Destroying the old flowchart removes every block and command from the previous dialog.
        if (_flowchart != null)
        {
            UnityEngine.Object.Destroy(_flowchart.gameObject);
            _flowchart = null;
        }
    }

    private void OnJumpDialog()
    {   
        // Acts only while a CustomConversation is the latest executed command. StopAndContinue
        // moves the flowchart to its next command, and every cached character is taken off the
        // stage. Analytics records "Jump" instead of a time bucket.
        if (curCommand != null && curCommand is CustomConversation)
        {
            (curCommand as CustomConversation).StopAndContinue();
            SayDialog.Stop();
            foreach (var ch in charactorList.Values)
            {
                Stage.Hide(ch);
            }
            Debug.LogFormat("[对话] 跳过对话");
            GameMainManager.instance.Analytics.OnEvent(layerName, new Dictionary<string, object>()
            {
                {"id", dialog.id.ToString() },
                {"time", "Jump"},
            });
        }
    }

    private void OnCommandExecute(Block block, Command command, int commandIndex, int maxCommandIndex)
    {
        // Remembered so OnJumpDialog knows whether a conversation is in progress.
        curCommand = command;
        if (command is StopFlowchart)
        {
            Hide();
        }
        else if (command is CustomConversation)
        {
            CustomConversation wordsCommand = command as CustomConversation;
            // Counts the lines the conversation will show, using the same parser that produced the
            // text.
            sayCount += conversationManager.GetSayItemsCount(wordsCommand.ConversationText);
            // Only dialog blocks hold conversations, and they are named by dialog.id, so the block
            // name parses as that id.
            pellanix.Singleton<EventDispatcher>.instance.DispatchEvent(new DialogEvent("SHOWING_DIALOG", int.Parse(block.BlockName)));
            Debug.LogFormat("[对话] 进入对话 Block:{0} Command:{1}", block.BlockName, command);
        }
    }

    private Block CreateStartBlock(Block nextBlock)
    {
        // Block positions only affect layout in the Fungus editor view.
        Block block = AddBlock(FlowChart, "Start", new Vector2(-200f, 0f));
        if (!string.IsNullOrEmpty(dialog.backGround))
        {
            // The fade-in is added only when the dialog names a background, matching
            // SetBackGround, which loads one only in that case.
            CustomFadeSprite fadeCommand = AddCommand<CustomFadeSprite>(block);
            fadeCommand.SpriteRenderer = BackGround;
            fadeCommand.Duration = 0.5f;
            fadeCommand.TargetColor = new Color(1f, 1f, 1f, 1f);
        }
        
        CustomCall call = AddCommand<CustomCall>(block);
        call.TargetBlock = nextBlock;
        
        return block;
    }

    /// <summary>
    /// 创建结束BLOCK
    /// </summary>
    private Block CreatEndBlock()
    {
        // Every leaf dialog ends here: the background fades to transparent over 0.5 s, then
        // StopFlowchart makes OnCommandExecute call Hide.
        Block block = AddBlock(FlowChart, "End", new Vector2(500f, 0f));
        CustomFadeSprite fadeCommand = AddCommand<CustomFadeSprite>(block);
        fadeCommand.SpriteRenderer = BackGround;
        fadeCommand.TargetColor = new Color(1f, 1f, 1f, 0f);
        fadeCommand.Duration = 0.5f;

        AddCommand<StopFlowchart>(block);

        return block;
    }


    /// <summary>
    /// 创建对话BLOCK
    /// </summary>
    private Block CreateDialogBlock(DialogData dialog)
    {
        // Editor layout only: depth sets the column at 200 units per level, and sibling index sets
        // the row at 50 units.
        int col = dialog.GetDepth();
        int row = dialog.GetIndexInParent();
        Block block = AddBlock(FlowChart, dialog.id.ToString(), new Vector2(col * 200, row * 50));
        string storyText = dialog.text;
        // Variables are substituted before parsing, so characters and tags are read from the final
        // text.
        storyText = FlowChart.SubstituteVariables(storyText);
        List<CustomConversationManager.CharacterItem> charactorList = conversationManager.ParseCharacter(storyText);
        foreach (CustomConversationManager.CharacterItem ci in charactorList)
        {
            if (!string.IsNullOrEmpty(ci.Name))
            {
                AddCharacter(ci.Name, ci.Portraits);
                // Each named character gets an extra hide line so it leaves the stage at the end.
                // sayCount is decremented once per appended line to offset its count.
                storyText += $"\n {ci.Name} hide: ";
                sayCount--;
            }
        }
        
        // Scans the text for {audio=...} and {audioloop=...} tags and prepares an AudioSource for
        // each named clip.
        ProcessTags(storyText);

        // The stage is shown before the conversation and hidden after it, in the order the
        // commands are added.
        CustomControlStage controlStage = AddCommand<CustomControlStage>(block);
        controlStage.Stage = Stage;
        controlStage.Display = StageDisplayType.Show;

        CustomConversation say = AddCommand<CustomConversation>(block);
        say.ConversationText = storyText;

        controlStage = AddCommand<CustomControlStage>(block);
        controlStage.Stage = Stage;
        controlStage.Display = StageDisplayType.Hide;

        // Each child becomes a menu option labelled with its label and leading to its own
        // recursively built block; a node with no children calls the End block instead.
        if (dialog.GetChildCount() > 0)
        {
            for (int i = 0; i < dialog.GetChildCount(); i++)
            {
                DialogData subDialog = dialog.GetChild(i);
                Block subBlock = CreateDialogBlock(subDialog);
                CustomMenu menu = AddCommand<CustomMenu>(block);
                menu.SetStandardText(subDialog.label);
                menu.TargetBlock = subBlock;
            }
        }
        else
        {
            CustomCall call = AddCommand<CustomCall>(block);
            call.TargetBlock = endBlock;
        }


        return block;
    }

    private void SetBackGround(string bgName)
    {
        // With a background, the stage overlay is transparent and the sprite loads through a
        // callback. Without one, the overlay is 60% opaque black.
        CustomStage sd = Stage as CustomStage;
        sd.BG.color = new Color(0,0,0,0);
        BackGround.color = new Color(1f, 1f, 1f, 0);
        if (!string.IsNullOrEmpty(bgName))
        {
            string path = FilePathTools.GetStorySpritePath(bgName);
            MonoSingleton<AssetsManager>.instance.LoadAsset<Sprite>(path, sp =>
            {
                if (sp != null)
                {
                    BackGround.sprite = sp;
                }
            });
        }
        else
        {
            sd.BG.color = new Color(0, 0, 0, 0.6f);
        }
    }

    private SpriteRenderer CreateBackGround()
    {
        // Creates the background renderer plus a dedicated orthographic camera that renders only
        // the "Dialog" layer. The camera clears depth only and has depth 2, so it draws over
        // cameras with a lower depth.
        GameObject bg = new GameObject("BG");
        bg.transform.parent = Root;
        bg.transform.localPosition = Vector3.zero;
        bg.layer = LayerMask.NameToLayer(layerName);

        SpriteRenderer sr = bg.AddComponent<SpriteRenderer>();

        GameObject cameraObj = new GameObject("Camera");
        cameraObj.transform.parent = Root;
        cameraObj.transform.localPosition = new Vector3(0, 0, -10);
        Camera cam = cameraObj.AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 5;
        cam.cullingMask = LayerMask.GetMask(layerName);
        cam.clearFlags = CameraClearFlags.Depth;
        cam.depth = 2;

        return sr;
    }

    private void ProcessTags(string storyText)
    {
        // Non-greedy, so "{a}{b}" yields two separate matches instead of one.
        string tagPattern = @"\{.*?\}";
        Regex tagRegex = new Regex(tagPattern);

        Match tagMatch = tagRegex.Match(storyText);
        int lastTagIndex = 0;
        while (tagMatch.Success)
        {

            string nonTagText = storyText.Substring(lastTagIndex, tagMatch.Index - lastTagIndex);
            string tagText = tagMatch.Value;
            AddTag(tagText);
            lastTagIndex = tagMatch.Index + tagText.Length;
            tagMatch = tagMatch.NextMatch();
        }
    }

    private void AddTag(string tagText)
    {
        // Requires surrounding braces with at least one character between them.
        if (tagText.Length < 3 || tagText.Substring(0, 1) != "{" || tagText.Substring(tagText.Length - 1, 1) != "}")
        {
            return;
        }

        string label = tagText.Substring(1, tagText.Length - 2);
        List<string> parameters = ExtractParameters(label);

        // Only audio tags have an effect: "{audio=a, b}" gives label "audio=a, b" and the
        // parameters "a" and "b", and each becomes an AudioSource.
        if (label.StartsWith("audio=") || label.StartsWith("audioloop="))
        {
            foreach (string name in parameters)
            {
                CreateAudio(name);
            }
        }
    }

    private List<string> ExtractParameters(string input)
    {
        List<string> list = new List<string>();
        int index = input.IndexOf('=');
        // A label without '=' yields an empty list, so AddTag creates nothing.
        if (index == -1)
        {
            //没有参数
            return list;
        }

        string parameterText = input.Substring(index + 1);
        string[] parameters = parameterText.Split(new char[] { ',' });
        foreach (string parameter in parameters)
        {
            list.Add(parameter.Trim());
        }

        return list;
    }

    private void CreateAudio(string name)
    {
        // The "Audios" container is created under the root on first use and reused afterwards.
        Transform audioDir = Root.Find("Audios");
        if (audioDir == null)
        {
            audioDir = new GameObject("Audios").transform;
            audioDir.parent = Root;
        }

        GameObject audioObj = new GameObject(name);
        audioObj.transform.parent = audioDir;
        AudioSource audio = audioObj.AddComponent<AudioSource>();
        // The clip is assigned only when the async load completes, and nothing here starts
        // playback.
        audio.playOnAwake = false;
        string path = FilePathTools.GetAudioPath(name);
        MonoSingleton<AssetsManager>.instance.LoadAssetAsync<AudioClip>(path, ac =>
        {
            audio.clip = ac;
        });
    }

    private void AddCharacter(string name, List<string> portraits)
    {
        // Characters are cached by name across dialogs and cleared only in OnDestroy, so later
        // dialogs reuse the same Character.
        if (!charactorList.ContainsKey(name))
        {
            Character charactor = CreateCharacter(name, portraits);
            charactorList.Add(name, charactor);
        }

        var character = charactorList[name];
        foreach (var p in portraits)
        {
            string pn = p;
            // The player portrait placeholder is replaced by the stored value; if none is stored,
            // pn becomes null and the portrait is skipped.
            if (p== "{$PlayerPortrait}")
            {
                variables.TryGetValue(PLAYER_PORTRAIT_KEY,out pn);
            }

            {
                if (!string.IsNullOrEmpty(pn))
                {
                    bool add = true;
                    // Portraits already loaded with the same sprite name are not loaded again.
                    foreach (var item in character.Portraits)
                    {
                        if (item.name == pn)
                        {
                            add =false;
                        }
                    }
                    if (add)
                    {
                        string path = FilePathTools.GetRoleSpritePath(pn);
                        void callBack(Sprite sp)
                        {
                            if (sp != null)
                            {
                                character.Portraits.Add(sp);
                            }
                        }

                        MonoSingleton<AssetsManager>.instance.LoadAsset<Sprite>(path, callBack);
                    }
                }
            }
        }
    }

    private Character CreateCharacter(string name, List<string> portraits)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        // The player name placeholder is replaced by the stored player name before the GameObject
        // and display name are set.
        if (name == "{$PlayerName}")
        {
            variables.TryGetValue(PLAYER_NAME_KEY, out name);
        }
        GameObject go = new GameObject(name);
        go.transform.parent = Root;
        go.transform.localPosition = Vector3.zero;
        CustomCharacter ch = go.AddComponent<CustomCharacter>();
        // Portraits face left; position comes from the stage when the conversation displays them.
        ch.PortraitsFace = FacingDirection.Left;
        ch.NameText = name;

        return ch;
    }

    private void CreateSayDialog()
    {
        string path = FilePathTools.GetComponentPath("CustomSayDialog");
        MonoSingleton<AssetsManager>.instance.LoadAsset<GameObject>(path, prefab =>
        {
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.transform.parent = Root;
            go.transform.localPosition = Vector3.zero;
            _sayDialog = go.GetComponent<CustomSayDialog>();
        });
    }

    private void CreateStage()
    {
        string path = FilePathTools.GetComponentPath("CustomStage");
        MonoSingleton<AssetsManager>.instance.LoadAsset<GameObject>(path, prefab =>
        {
            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.transform.parent = Root;
            go.transform.localPosition = Vector3.zero;
            _stage = go.GetComponent<Stage>();
        });
    }

    private Flowchart CreateFlowchart()
    {
        // The flowchart is instantiated from a Resources prefab rather than added as a bare
        // component.
        GameObject src = Resources.Load<GameObject>("Prefabs/Flowchart");
        GameObject go = UnityEngine.Object.Instantiate(src);
        go.name = "DialogFlowChart";
        go.transform.parent = Root;
        go.transform.localPosition = Vector3.zero;
        Flowchart chart = go.GetComponent<Flowchart>();
        if (chart != null)
        {
            chart.Version = 1;
        }

        return chart;
    }

    private Block AddBlock(Flowchart flowchart, string name, Vector2 pos)
    {
        // The flowchart creates the block, and only the name is set here.
        Block block = flowchart.CreateBlock(pos);
        block.BlockName = name;
        return block;
    }

    /// <summary>
    /// Adds a command the way the Fungus editor does. The component is attached to the block's
    /// GameObject and linked to its block. It gets a unique ItemId from the flowchart, is notified,
    /// and is appended to CommandList, so commands run in the order they are added. A null block
    /// yields null.
    /// </summary>
    private T AddCommand<T>(Block block) where T : Command
    {
        if (block == null)
        {
            return null;
        }

        Flowchart flowcchart = block.GetFlowchart();
        T command = block.gameObject.AddComponent<T>();
        command.ParentBlock = block;
        command.ItemId = flowcchart.NextItemId();
        command.OnCommandAdded(block);
        block.CommandList.Add(command);
        return command;
    }
}
