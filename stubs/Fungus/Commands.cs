// Stand-in for the Fungus flowchart runtime: the commands the project's own commands derive from (Call, Menu,
// Say, Conversation, Portrait, FadeSprite, ControlStage), each doing its plain work and then calling Continue.
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Fungus
{
    /// <summary>Runs another block: stopping this one first (Stop), going on at once (Continue) or when it ends (WaitUntilFinished).</summary>
    public class Call : Command
    {
        [SerializeField] protected Block targetBlock;
        [SerializeField] protected CallMode callMode;

        public override void OnEnter()
        {
            if (targetBlock == null) { Continue(); return; }
            var flowchart = targetBlock.GetFlowchart();
            if (callMode == CallMode.WaitUntilFinished) { flowchart.ExecuteBlock(targetBlock, 0, Continue); return; }
            if (callMode == CallMode.Stop) ParentBlock.Stop();
            flowchart.ExecuteBlock(targetBlock);
            Continue();
        }
    }

    /// <summary>Adds a choice to the menu dialog and goes on; choosing it runs the target block.</summary>
    public class Menu : Command
    {
        [SerializeField] protected string text = "";
        [SerializeField] protected Block targetBlock;

        public void SetStandardText(string standardText) { text = standardText; }

        public override void OnEnter()
        {
            if (targetBlock != null) MenuDialog.GetMenuDialog().AddOption(GetFlowchart().SubstituteVariables(text), targetBlock);
            Continue();
        }
    }

    /// <summary>Says one line in the say dialog and goes on at the click.</summary>
    public class Say : Command
    {
        [SerializeField] protected string storyText = "";
        [SerializeField] protected Character character;

        public override void OnEnter()
        {
            var dialog = SayDialog.GetSayDialog();
            dialog.SetCharacter(character);
            dialog.Say(GetFlowchart().SubstituteVariables(storyText), Continue);
        }
    }

    /// <summary>
    /// Lines of "[character] [portrait] [position] [hide]: text": each shows or hides the character's portrait on
    /// the active stage and, if it has text, says it and waits for the click. A line naming no character keeps the last.
    /// </summary>
    public class Conversation : Command
    {
        [SerializeField] protected StringDataMulti conversationText;

        public override void OnEnter() { StartCoroutine(Run()); }

        IEnumerator Run()
        {
            var regex = new Regex(@"((?<sayParams>[\w ""><.']*):)?(?<text>.*)\r*(\n|$)");
            Character character = null;
            foreach (Match m in regex.Matches(GetFlowchart().SubstituteVariables(conversationText.Value ?? "")))
            {
                string text = m.Groups["text"].Value.Trim();
                var sayParams = m.Groups["sayParams"].Value.Split(' ').Select(p => p.Trim('"')).Where(p => p.Length > 0).ToList();
                if ((text.Length == 0 && sayParams.Count == 0) || text.StartsWith("--")) continue;

                var stage = Stage.GetActiveStage();
                bool hide = sayParams.RemoveAll(p => p.ToLowerInvariant() == "hide") > 0;
                sayParams.RemoveAll(p => p == ">>>" || p == "<<<");
                var named = Character.ActiveCharacters.FirstOrDefault(c => sayParams.Any(p => string.Equals(c.DisplayName, p, System.StringComparison.OrdinalIgnoreCase)));
                if (named != null) character = named;
                Sprite portrait = character?.Portraits?.FirstOrDefault(s => s != null && sayParams.Any(p => string.Equals(s.name, p, System.StringComparison.OrdinalIgnoreCase)));
                RectTransform position = stage == null ? null : sayParams.Select(stage.GetPosition).FirstOrDefault(r => r != null);

                if (character != null && stage != null)
                {
                    if (hide) stage.Hide(character);
                    else if (portrait != null || position != null) stage.Show(character, portrait, position);
                }
                if (text.Length == 0) continue;
                var dialog = SayDialog.GetSayDialog();
                dialog.SetCharacter(character);
                bool clicked = false;
                dialog.Say(text, () => clicked = true);
                while (!clicked) yield return null;
            }
            Continue();
        }
    }

    /// <summary>Shows or hides a character's portrait on a stage (the active one if none is set).</summary>
    public class Portrait : Command
    {
        [SerializeField] protected Stage stage;
        [SerializeField] protected Character character;
        [SerializeField] protected Sprite portrait;
        [SerializeField] protected DisplayType display;

        public override void OnEnter()
        {
            var s = stage != null ? stage : Stage.GetActiveStage();
            if (s != null && character != null)
            {
                if (display == DisplayType.Hide) s.Hide(character);
                else if (display != DisplayType.None) s.Show(character, portrait, null);
            }
            Continue();
        }
    }

    /// <summary>Fades a sprite renderer's colour to the target over the duration, then goes on.</summary>
    public class FadeSprite : Command
    {
        [SerializeField] protected SpriteRenderer spriteRenderer;
        [SerializeField] protected FloatData _duration = new FloatData(1f);
        [SerializeField] protected ColorData _targetColor = new ColorData(Color.white);

        public override void OnEnter()
        {
            if (spriteRenderer == null) Continue();
            else StartCoroutine(Fade());
        }

        IEnumerator Fade()
        {
            Color from = spriteRenderer.color, to = _targetColor;
            for (float t = 0; t < _duration.Value; t += Time.deltaTime)
            {
                spriteRenderer.color = Color.Lerp(from, to, t / _duration.Value);
                yield return null;
            }
            spriteRenderer.color = to;
            Continue();
        }
    }

    /// <summary>Shows or hides the stage on which the portraits stand.</summary>
    public class ControlStage : Command
    {
        [SerializeField] protected StageDisplayType display;
        [SerializeField] protected Stage stage;

        public override void OnEnter()
        {
            if (stage != null && display != StageDisplayType.None) stage.gameObject.SetActive(display == StageDisplayType.Show);
            Continue();
        }
    }
}
