// Stand-in for Unity's UI, events and scene modules and TextMesh Pro: text, image, button and input
// components that hold what they show, and scene loads through builders that the start registers.
// Not Unity's code; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public struct SpriteState
    {
        public Sprite disabledSprite, highlightedSprite, pressedSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
        public Events.UnityEvent onClick = new Events.UnityEvent();
        public Image image => GetComponent<Image>();

        /// <summary>A press: it runs only while the button is active, enabled and interactable.</summary>
        public bool Press()
        {
            if (!gameObject.activeInHierarchy || !enabled || !interactable) return false;
            onClick.Invoke();
            return true;
        }
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = string.Empty;
        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshPro : TMP_Text { }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace DG.Tweening
{
    // The game only names this namespace; a namespace needs a type to exist.
    internal static class TweenNamespace { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        public static string activeScene { get; private set; }

        /// <summary>The start registers how each scene is built, as the scene file would hold it.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static void LoadSceneAsync(string sceneName) => pending = sceneName;

        /// <summary>Loads a pending scene; true when one was loaded.</summary>
        public static bool EndFrame()
        {
            if (pending == null) return false;
            string name = pending;
            pending = null;
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.Log("Scene '" + name + "' is unknown: no builder is registered for it");
                return false;
            }
            activeScene = name;
            Host.Load(build);
            return true;
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The analytics service is not rebuilt: an event is logged.</summary>
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> parts = new List<string>();
            foreach (var p in eventData) parts.Add(p.Key + "=" + p.Value);
            Debug.Log("Analytics event " + customEventName + ": " + string.Join(", ", parts));
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>The ad service is not rebuilt: a shown ad is logged and reports nextResult.</summary>
    public static class Advertisement
    {
        /// <summary>What the next shown ad reports; Finished unless a test sets another.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool IsReady(string placementId = null) => true;

        public static void Show() => Debug.Log("Advertisement shown");

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement shown: " + placementId);
            showOptions?.resultCallback?.Invoke(nextResult);
        }
    }
}
