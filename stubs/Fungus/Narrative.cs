// Stand-in for the Fungus flowchart runtime: characters, the stage their portraits stand on, the say dialog
// (shows a line on the engine stand-in's screen and waits for a click on it) and the menu dialog (one button
// per choice; clicking one runs its block).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Fungus
{
    public enum StageDisplayType { None, Show, Hide }

    public class PortraitState
    {
        public bool onScreen;
        public Sprite portrait;
        public RectTransform position;
        internal Image image;
    }

    public class Character : MonoBehaviour
    {
        internal static readonly List<Character> ActiveCharacters = new List<Character>();

        [SerializeField] protected string nameText;
        [SerializeField] protected FacingDirection portraitsFace;
        [SerializeField] protected List<Sprite> portraits;

        public virtual List<Sprite> Portraits => portraits;
        public PortraitState State { get; } = new PortraitState();
        /// <summary>The name shown and matched in conversation text: the name text, else the object's name.</summary>
        internal string DisplayName => string.IsNullOrEmpty(nameText) ? name : nameText;

        void OnEnable() => ActiveCharacters.Add(this);
        void OnDisable() => ActiveCharacters.Remove(this);
    }

    /// <summary>Portraits stand at the positions under the child "Positions" (e.g. Positions/Left).</summary>
    public class Stage : MonoBehaviour
    {
        static readonly List<Stage> activeStages = new List<Stage>();

        void OnEnable() => activeStages.Add(this);
        void OnDisable() => activeStages.Remove(this);

        public static Stage GetActiveStage() => activeStages.Count > 0 ? activeStages[activeStages.Count - 1] : null;

        public RectTransform GetPosition(string positionString)
        {
            var positions = transform.Find("Positions");
            if (positions == null || string.IsNullOrEmpty(positionString)) return null;
            foreach (Transform p in positions)
                if (string.Equals(p.name, positionString, StringComparison.OrdinalIgnoreCase)) return p as RectTransform;
            return null;
        }

        /// <summary>Puts the character's portrait (an image named after it) at its position, changing portrait or position if given.</summary>
        public void Show(Character character, Sprite portrait, RectTransform position)
        {
            var state = character.State;
            if (portrait != null) state.portrait = portrait;
            if (position != null) state.position = position;
            if (state.position == null) state.position = GetPosition("Middle") ?? (RectTransform)transform;
            if (state.image == null)
            {
                var go = new GameObject(character.DisplayName);
                go.AddComponent<RectTransform>();
                state.image = go.AddComponent<Image>();
            }
            state.image.transform.SetParent(state.position, false);
            state.image.sprite = state.portrait;
            state.image.gameObject.SetActive(true);
            state.onScreen = true;
        }

        public void Hide(Character character)
        {
            var state = character.State;
            if (state.image != null) state.image.gameObject.SetActive(false);
            state.onScreen = false;
        }
    }

    /// <summary>Shows who speaks and the line; a click on the dialog goes on.</summary>
    public class SayDialog : MonoBehaviour, IPointerClickHandler
    {
        static SayDialog active;

        [SerializeField] protected Text nameText;
        [SerializeField] protected Text storyText;
        protected Character speakingCharacter;
        Action onClicked;

        /// <summary>The dialog in use: the last one that spoke, else one in the scene, else a new one.</summary>
        public static SayDialog GetSayDialog()
        {
            if (active == null) active = FindObjectOfType<SayDialog>() ?? new GameObject("SayDialog").AddComponent<SayDialog>();
            return active;
        }

        public virtual void SetCharacter(Character character)
        {
            speakingCharacter = character;
            Label(ref nameText, "NameText").text = character != null ? character.DisplayName : "";
        }

        /// <summary>Shows the text (its {tags} left out) and calls onComplete at the next click.</summary>
        public void Say(string text, Action onComplete)
        {
            active = this;
            gameObject.SetActive(true);
            Label(ref storyText, "StoryText").text = Regex.Replace(text, @"\{[^}]*\}", "");
            onClicked = onComplete;
        }

        /// <summary>Stops waiting for the click.</summary>
        public void Stop() { onClicked = null; }

        public void OnPointerClick(PointerEventData eventData)
        {
            var done = onClicked;
            onClicked = null;
            done?.Invoke();
        }

        Text Label(ref Text field, string childName)
        {
            if (field == null)
            {
                var go = new GameObject(childName);
                go.transform.SetParent(transform, false);
                field = go.AddComponent<Text>();
            }
            return field;
        }
    }

    /// <summary>One button (Option0, Option1...) per choice, showing its text; a click clears the menu and runs the block.</summary>
    public class MenuDialog : MonoBehaviour
    {
        public static MenuDialog GetMenuDialog() => FindObjectOfType<MenuDialog>() ?? new GameObject("MenuDialog").AddComponent<MenuDialog>();

        public void AddOption(string text, Block targetBlock)
        {
            var option = new GameObject("Option" + transform.childCount);
            option.transform.SetParent(transform, false);
            option.AddComponent<Button>().onClick.AddListener(() =>
            {
                Clear();
                targetBlock.GetFlowchart().ExecuteBlock(targetBlock);
            });
            var label = new GameObject("Text");
            label.transform.SetParent(option.transform, false);
            label.AddComponent<Text>().text = text;
        }

        public void Clear()
        {
            foreach (var child in transform.Cast<Transform>().ToArray()) DestroyImmediate(child.gameObject);
        }
    }
}
