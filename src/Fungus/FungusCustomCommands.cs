/*
 * Most classes here subclass Fungus commands and expose their protected fields as public
 * properties, so other code can read and fill them. CustomConversationManager parses conversation
 * text line by line into distinct characters and the portrait names each one uses. It recognizes
 * portraits by matching parameters against the file names in the role sprite folder, and stage
 * positions against the active stage. CustomSayDialog places its name plate left, right or centre
 * from the sign of the speaker's portrait x position.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Fungus;
using System.IO;


namespace Fungus
{
    // Summary:
    //     A character in the story.
    public class CustomCharacter : Character
    {
        public string NameText
        {
            get
            {
                return nameText;
            }
            set
            {
                nameText = value;
            }
        }
        public FacingDirection PortraitsFace
        {
            get
            {
                return portraitsFace;
            }
            set
            {
                portraitsFace = value;
            }
        }
        /// <summary>
        /// The list is created on first read, so callers can add sprites without a null check.
        /// </summary>
        public override List<Sprite> Portraits
        {
            get
            {
                if (this.portraits == null)
                {
                    this.portraits = new List<Sprite>();
                }
                return portraits;
            }
        }
    }
    // Summary:
    //     Calls calls from anywhere in any block of any Flowchart
    [CommandInfo("Flow",
                 "Custom Call",
                 "Execute another block in the same Flowchart as the command, or in a different Flowchart.")]
    public class CustomCall : Call
    {
        public Block TargetBlock
        {
            get
            {
                return targetBlock;
            }
            set
            {
                targetBlock = value;
            }
        }
    }
    // Summary:
    //     Displays a dialog box with character and / or story text.
    [CommandInfo("Narrative",
                 "CustomConversation",
                 "Do multiple say and portrait commands in a single block of text. " +
                 "Format is: [character] [portrait] [stage position] [: Story text]")]
    public class CustomConversation : Conversation
    {
        public string ConversationText
        {
            get
            {
                return conversationText.Value;
            }
            set
            {
                // A new StringDataMulti is built from the raw text, which replaces whatever the
                // field held before.
                conversationText = new StringDataMulti(value);
            }
        }



        /// <summary>
        /// 停止文本播放，并执行下一条命令
        /// </summary>
        public void StopAndContinue()
        {
            // StopAllCoroutines stops every coroutine on this component, including the one that is
            // writing text; Continue then moves on to the next command at once.
            base.StopAllCoroutines();
            this.Continue();
        }

    }
    [CommandInfo("Narrative",
                "CustomMenu",
                "Writes text in a dialog box.")]
    public class CustomMenu : Menu
    {
        public Block TargetBlock
        {
            get
            {
                return targetBlock;
            }
            set
            {
                targetBlock = value;
            }
        }
    }
    // Summary:
    //     Updates the character portrait in a Dialogue.
    [CommandInfo("Narrative",
                 "CustomPortrait",
                 "Controls a character portrait.")]
    public class CustomPortrait : Portrait
    {
        public Character Character
        {
            get
            {
                return character;
            }
            set
            {
                character = value;
            }
        }
        public Sprite Portrait
        {
            get
            {
                return portrait;
            }
            set
            {
                portrait = value;
            }
        }
    }

    // Summary:
    //     Displays or clears the currently active Say dialog.
    [CommandInfo("Narrative",
                 "CustomSay",
                 "Writes text in a dialog box.")]
    public class CustomSay : Say
    {
        public Fungus.Character Charactor
        {
            get
            {
                return this.character;
            }
            set
            {
                this.character = value;
            }
        }
    }

    // Summary:
    //     Fades a sprite to a target color over a period of time.
    [CommandInfo("Sprite",
                 "Custom Fade Sprite",
                 "Fades a sprite to a target color over a period of time.")]
    public class CustomFadeSprite : FadeSprite
    {
        public float Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                // This writes into the existing float data's Value, whereas the TargetColor setter
                // replaces its ColorData with a new one.
                _duration.Value = value;
            }
        }
        public SpriteRenderer SpriteRenderer
        {
            get
            {
                return spriteRenderer;
            }
            set
            {
                spriteRenderer = value;
            }
        }
        public Color TargetColor
        {
            get
            {
                return _targetColor;
            }
            set
            {
                _targetColor = new ColorData(value);
            }
        }
    }


    // Summary:
    //     Stage on which the character portraits should be displayed on.
    [CommandInfo("Narrative",
                 "Custom Control Stage",
                 "Controls the stage on which character portraits are displayed.")]
    public class CustomControlStage : ControlStage
    {
        public Stage Stage
        {
            get
            {
                return stage;
            }
            set
            {
                stage = value;
            }
        }
        public StageDisplayType Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
            }
        }
    }


    /// <summary>
    /// conversation类型的解析和创建
    /// </summary>
    public class CustomConversationManager
    {
        /// <summary>
        /// Keys are the portrait file names and the values stay empty, so it works as a set. It is
        /// loaded on the first CreateCharacterItem call and kept for the manager's lifetime.
        /// </summary>
        protected Dictionary<string, string> portraitNames;


        /// <summary>
        /// 解析文本中所有的角色
        /// </summary>
        public List<CharacterItem> ParseCharacter(String conv)
        {
            // Returns one item per distinct character name, each holding every portrait name that
            // character used.
            return Parse(conv);
        }

        /// <summary>
        /// 获取文本中Say命令的条数
        /// </summary>
        public int GetSayItemsCount(String conv)
        {
            // We match <text> if it starts immediately
            // after the <sayParams> group, or the start of the line
            var regex = new Regex(@"((?<sayParams>[\w ""><.']*):)?(?<text>.*)\r*(\n|$)");
            var matches = regex.Matches(conv);

            // Like Parse, this skips blank lines and "--" comment lines.
            int count = 0;
            foreach (Match match in matches)
            {
                var text = match.Groups["text"].Value.Trim();
                if ((text.Length == 0 && match.Groups["sayParams"].Value.Length == 0) || text.StartsWith("--"))
                {
                    continue;
                }
                count++;
            }
            return count;
        }

        protected List<CharacterItem> Parse(String conv)
        {
            // We match <text> if it starts immediately
            // after the <sayParams> group, or the start of the line
            var regex = new Regex(@"((?<sayParams>[\w ""><.']*):)?(?<text>.*)\r*(\n|$)");
            var matches = regex.Matches(conv);

            Dictionary<string, CharacterItem> result = new Dictionary<string, CharacterItem>();
            // Starts with no name. It changes with each line that names a speaker, so it is the
            // last speaker, used when a line's parameters name no one.
            CharacterItem currentCharacter = new CharacterItem();
            for (int i = 0; i < matches.Count; i++)
            {
                var text = matches[i].Groups["text"].Value.Trim(); ;
                var valueGroup = matches[i].Groups["sayParams"];
                var sayParamsStr = valueGroup.Value;

                // Ignore blank lines and comment lines
                if ((text.Length == 0 && sayParamsStr.Length == 0) || text.StartsWith("--"))
                {
                    continue;
                }

                string[] sayParams = null;
                if (!string.IsNullOrEmpty(sayParamsStr))
                {
                    sayParams = Split(sayParamsStr);
                    // Example: with "Sam: hi", "Ann: yo", "Sam: ok" and then "happy: hm", where
                    // happy is a portrait file, the last line falls back to Sam, who spoke just
                    // before, as the conversation plays it.
                    var characterItem = CreateCharacterItem(sayParams, currentCharacter);
                    if (string.IsNullOrEmpty(characterItem.Name))
                    {
                        continue;
                    }
                    if (!result.ContainsKey(characterItem.Name))
                    {
                        currentCharacter = characterItem;
                        result.Add(characterItem.Name, characterItem);
                    }
                    else
                    {
                        currentCharacter = characterItem;
                        // CreateCharacterItem adds at most one portrait, so only that one is
                        // merged, and only if the same string is not listed yet.
                        if (characterItem.Portraits.Count > 0)
                        {
                            // CharacterItem is a struct, so item is a copy, but its Portraits list
                            // is the same object that is stored in result; the Add below therefore
                            // updates the stored entry.
                            CharacterItem item = result[characterItem.Name];
                            string p = characterItem.Portraits[0];
                            var notExsists = true;
                            foreach (var item2 in item.Portraits)
                            {
                                if (p == item2)
                                {
                                    notExsists = false;
                                    break;
                                }
                            }
                            if (notExsists)
                            {
                                item.Portraits.Add(p);
                            }
                        }
                        
                    }

                }
             
            }
            return new List<CharacterItem>(result.Values);

        }

        //  带双引号的字符串中，使用空格进行分割
        protected string[] Split(string stringToSplit)
        {
            // Whitespace outside quotes ends a token, and quote characters only toggle the quoted
            // state and are never kept. For example, Sam "big smile" left splits into Sam, big
            // smile, left.
            var parts = new List<string>();
            bool oddQuotes = false;

            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < stringToSplit.Length; i++)
            {
                var character = stringToSplit[i];
                if (character == '\"')
                {
                    oddQuotes = !oddQuotes;
                }
                else
                {
                    if (char.IsWhiteSpace(character) && !oddQuotes)
                    {
                        var splitResult = sb.ToString().Trim(new[] { ' ', '\n', '\t', '"' });
                        if (splitResult != string.Empty)
                        {
                            parts.Add(splitResult);
                        }
                        sb = new System.Text.StringBuilder();
                    }
                    else
                    {
                        sb.Append(character);
                    }
                }
            }
            // The final token has no whitespace after it, so it is added here.
            var lastResult = sb.ToString().Trim();
            if (lastResult != string.Empty)
            {
                parts.Add(lastResult);
            }

            return parts.ToArray();
        }


        /// <summary>
        /// Each of the first four scans claims at most one index: hide, then a move arrow, then a
        /// portrait, then a stage position. Every index that is not claimed is treated as a name
        /// candidate.
        /// </summary>
        protected CharacterItem CreateCharacterItem(string[] sayParams, CharacterItem currentCharacter)
        {
            if (portraitNames == null)
            {
                portraitNames = GetPortraitNames();
            }

            var result = new CharacterItem();

            // Portraits is always a non-null list, even on the early return, because Parse reads
            // its Count.
            result.Portraits = new List<string>();

            if (sayParams == null || sayParams.Length == 0)
            {
                return result;
            }

            // Look for parameter which toggles character on and off
            var hideCharIndex = -1;
            for (int i = 0; i < sayParams.Length; i++)
            {
                // The comparison ignores case, so "Hide" and "HIDE" also match. Only the first
                // occurrence is taken.
                if (string.Compare(sayParams[i], "hide", true) == 0)
                {
                    hideCharIndex = i;
                    break;
                }
            }
            var moveCharDirectionIndex = -1;
            for (int i = 0; i < sayParams.Length; i++)
            {
                if (i != hideCharIndex)
                {
                    if (string.Compare(sayParams[i], ">>>", true) == 0 ||
                           string.Compare(sayParams[i], "<<<", true) == 0)
                    {
                        moveCharDirectionIndex = i;
                        break;
                    }
                }
            }

            // Look for parameter which changes portrait
            var portraitIndex = -1;
            for (int i = 0; i < sayParams.Length; i++)
            {
                if (i != hideCharIndex && i != moveCharDirectionIndex)
                {
                    var prortraitName = sayParams[i];
                    // The dictionary uses its default, case-sensitive comparer, so the parameter
                    // must match the file name's case exactly.
                    if (portraitNames.ContainsKey(prortraitName))
                    {
                        portraitIndex = i;
                        result.Portraits.Add(prortraitName);
                        break;
                    }
                }
            }

            // Look for parameter which sets stage position
            var stagePositionIndex = -1;
            // Positions are checked only while a stage is active. Without one, a word like "left"
            // in "Sam left" falls through to the name loop, and the name becomes "left".
            var stage = Stage.GetActiveStage();
            if (stage != null)
            {
                for (int i = 0; i < sayParams.Length; i++)
                {
                    if (i != moveCharDirectionIndex && i != portraitIndex && i != hideCharIndex)
                    {
                        var rt = stage.GetPosition(sayParams[i]);
                        if (rt != null)
                        {
                            stagePositionIndex = i;
                            break;
                        }
                    }
                }
            }

            // And finally look for a parameter matching the name of an existing character
            for (int i = 0; i < sayParams.Length; i++)
            {
                if (i != moveCharDirectionIndex && i != portraitIndex && i != hideCharIndex && i != stagePositionIndex)
                {
                    // The loop does not break, so the last unclaimed parameter becomes the name;
                    // "Ann Sam" gives Sam.
                    result.Name = sayParams[i];
                }
            }

            if (string.IsNullOrEmpty(result.Name))
            {
                // If no parameter named anyone, the speaker of the line is the current character.
                result.Name = currentCharacter.Name;
            }

            return result;

        }

        /// <summary>
        /// 获取角色目录下的角色立绘名称
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, string> GetPortraitNames()
        {
            // The sample path is built only to get its directory; the file name passed in is not
            // used.
            string samplePath = FilePathTools.GetRoleSpritePath("aa");
            DirectoryInfo direction = new DirectoryInfo(Path.GetDirectoryName(samplePath));
            FileInfo[] files = direction.GetFiles();
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (var file in files)
            {
                // Extensions are stripped, so two files that differ only by extension give the
                // same key, and Dictionary.Add throws on the second.
                temp.Add(System.IO.Path.GetFileNameWithoutExtension(file.Name), string.Empty);
            }
            return temp;
        }
        public struct CharacterItem
        {
            public string Name { get; set; }
            public List<string> Portraits { get; set; }
            
        }
    }
}

//  some custom SayDialog
public class CustomSayDialog : SayDialog
{
    [SerializeField]
    [Tooltip("姓名板")]
    protected RectTransform nameFrame;

    private Vector2 nameLeft = new Vector2(-250, -20);
    private Vector2 nameRight = new Vector2(250, -20);
    private Vector2 nameMiddle = new Vector2(0, -20);


    public override void SetCharacter(Character character)
    {
        base.SetCharacter(character);
        if (character != null)
        {
            // The plate moves only when the character has a stage position; otherwise it stays
            // where it was last put.
            if (character.State.position != null)
            {
                SetPortraitPos(character.State.position);
            }
        }



    }
    public void SetPortraitPos(RectTransform rtf)
    {
        Vector2 middlePos = nameMiddle;
        Vector2 currentPos = rtf.anchoredPosition;
        // A positive x uses the right offset and a negative x the left, while exactly 0 keeps the
        // middle. A portrait at x = -300, for example, puts the plate at (-250, -20).
        if (currentPos.x > 0)
        {
            middlePos = nameRight;
        }
        else if (rtf.anchoredPosition.x < 0)
        {
            middlePos = nameLeft;
        }

        Vector2 endPos = middlePos;

        // nameFrame is used without a null check, so it must be assigned for any speaker that has
        // a position.
        nameFrame.anchoredPosition = endPos;
    }

    public void OnClickJumpToNextCommand()
    {
        // The button does not advance the dialog itself. It raises the "JUMP_DIALOG" event on the
        // shared dispatcher, and whatever code handles that event decides what happens.
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("JUMP_DIALOG");
    }


}
