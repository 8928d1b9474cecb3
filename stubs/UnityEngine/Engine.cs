// Stand-in for the part of the Unity engine that runs a game: the frame loop (Awake, Start,
// Update, coroutines), scenes loaded by name at the end of a frame, taps, clicks and the back
// key, exceptions caught and logged as Unity does, and the text that the screen shows. A scene
// is registered by the player as a method that builds its objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.05f;

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<KeyValuePair<float, Action>> timed = new List<KeyValuePair<float, Action>>();
        private static readonly List<string> shown = new List<string>();
        private static readonly List<string> unseen = new List<string>();
        private static string pendingScene;
        private static Action pendingInput;

        internal static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>
        /// Every exception that a script threw since the last reset, as Unity logs them.
        /// </summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>
        /// How the screen names a colour that is not black; the player may name the game's own.
        /// </summary>
        public static Func<Color, string> ColorName = c => c.ToString();

        public static string LoadedScene { get; private set; }

        public static bool IsQuit { get; internal set; }

        /// <summary>
        /// Every line a device would have shown (alerts, ads, posts, leaderboards) since the reset.
        /// </summary>
        public static IList<string> Shown
        {
            get { return shown.AsReadOnly(); }
        }

        public static void RegisterScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Destroys every object and forgets all state kept in memory, as a new start of the app.
        /// Saved PlayerPrefs stay in their file.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToList())
            {
                go.destroyed = true;
            }
            Objects.Clear();
            routines.Clear();
            timed.Clear();
            Exceptions.Clear();
            shown.Clear();
            unseen.Clear();
            pendingScene = null;
            pendingInput = null;
            LoadedScene = null;
            IsQuit = false;
            Time.time = 0;
            Input.Clear();
            PlayerPrefs.Forget();
            PluginState.Reset();
        }

        public static void Show(string text)
        {
            Debug.Log("Screen -> " + text);
            shown.Add(text);
            unseen.Add(text);
        }

        internal static void RequestLoad(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingScene = sceneName;
        }

        /// <summary>
        /// Loads a scene at once, as the first scene of a start.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            RequestLoad(sceneName);
            LoadPendingScene();
        }

        private static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            string sceneName = pendingScene;
            pendingScene = null;
            foreach (GameObject go in Objects.ToList())
            {
                if (!go.Root.keptOnLoad)
                {
                    DestroyObject(go);
                }
            }
            LoadedScene = sceneName;
            Debug.Log("Engine -> Loading scene " + sceneName);
            try
            {
                scenes[sceneName]();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        internal static void DestroyObject(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                DestroyObject(child.gameObject);
            }
            go.destroyed = true;
            Objects.Remove(go);
            routines.RemoveAll(r => r.Owner.gameObject == go);
        }

        /// <summary>
        /// Runs one frame: Start for new behaviours, this frame's input, Update, coroutines, and at
        /// the end a scene load that was asked for.
        /// </summary>
        public static void Frame()
        {
            if (IsQuit)
            {
                return;
            }
            Time.time += FrameTime;
            StartNewBehaviours();

            Action input = pendingInput;
            pendingInput = null;
            if (input != null)
            {
                Guard(input);
            }

            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => b.started).ToList())
            {
                if (IsRunning(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }

            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.IsDue())
                {
                    Advance(routine);
                }
            }

            foreach (KeyValuePair<float, Action> answer in timed.Where(t => t.Key <= Time.time).ToList())
            {
                timed.Remove(answer);
                Guard(answer.Value);
            }

            Input.Clear();
            LoadPendingScene();
        }

        private static void StartNewBehaviours()
        {
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => !b.started).ToList())
            {
                if (IsRunning(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
        }

        /// <summary>
        /// Runs an action after some game time, as a device answers a request.
        /// </summary>
        internal static void After(float seconds, Action action)
        {
            timed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !IsQuit; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// The Android back key: Escape is down for the next frame.
        /// </summary>
        public static void PressBack()
        {
            pendingInput = () => Input.Press(KeyCode.Escape);
            Frame();
        }

        /// <summary>
        /// A finger on the screen over this object: the mouse goes down on its collider for one
        /// frame, and its behaviours get OnMouseDown and OnMouseUp.
        /// </summary>
        public static void Tap(GameObject target)
        {
            pendingInput = () =>
            {
                Input.Tap(target.GetComponent<Collider>());
                foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                {
                    if (IsRunning(behaviour))
                    {
                        Call(behaviour, "OnMouseDown");
                        Call(behaviour, "OnMouseUp");
                    }
                }
            };
            Frame();
        }

        /// <summary>
        /// A press on a UI button. It reaches onClick only while the button is active, enabled and
        /// interactable, as in uGUI.
        /// </summary>
        public static void Click(Button button)
        {
            pendingInput = () =>
            {
                if (button.IsAlive && button.gameObject.activeInHierarchy && button.enabled && button.interactable)
                {
                    button.onClick.Invoke();
                }
            };
            Frame();
        }

        public static GameObject Find(string objectName)
        {
            return Objects.FirstOrDefault(go => go.name == objectName);
        }

        public static T Find<T>(string objectName) where T : Component
        {
            return Objects.Where(go => go.name == objectName)
                .Select(go => go.GetComponent<T>())
                .FirstOrDefault(c => c != null);
        }

        public static IEnumerable<T> FindAll<T>()
        {
            return Objects.SelectMany(go => go.components).OfType<T>();
        }

        private static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return Objects.SelectMany(go => go.components).OfType<MonoBehaviour>();
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour.IsAlive && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = null;
            for (Type type = behaviour.GetType(); type != null && method == null; type = type.BaseType)
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            if (method != null)
            {
                Guard(() => method.Invoke(behaviour, null));
            }
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        private static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            Exceptions.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { Owner = owner, Body = body };
            routines.Add(routine);
            Advance(routine);
            return new Coroutine();
        }

        private static void Advance(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.Body.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            if (!more || !routine.Owner.IsAlive)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
            routine.ResumeAt = wait == null ? Time.time + FrameTime / 2 : Time.time + wait.Seconds - FrameTime / 2;
        }

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public float ResumeAt;

            public bool IsDue()
            {
                return Time.time >= ResumeAt;
            }
        }

        /// <summary>
        /// The screen as text: the scene's name, then a line for each active object that shows
        /// something, then what the device showed since the last look.
        /// </summary>
        public static string Screen()
        {
            // As in Unity, a newly loaded scene's Start runs before its first frame is drawn.
            StartNewBehaviours();
            StringBuilder text = new StringBuilder();
            text.AppendLine("== " + LoadedScene + " ==");
            foreach (GameObject go in Objects.Where(o => o.activeInHierarchy))
            {
                foreach (Component c in go.components)
                {
                    string line = Describe(c);
                    if (line != null)
                    {
                        text.AppendLine("  " + line);
                    }
                }
            }
            foreach (string line in unseen)
            {
                text.AppendLine("  >> " + line);
            }
            unseen.Clear();
            return text.ToString();
        }

        private static string Describe(Component c)
        {
            Button button = c as Button;
            if (button != null)
            {
                Image image = button.image;
                bool takesClicks = button.enabled && button.interactable;
                return "[" + button.name + "]" + (image != null && image.sprite != null ? " " + image.sprite.name : "") + (takesClicks ? "" : " (off)");
            }
            Text label = c as Text;
            if (label != null && label.enabled)
            {
                bool black = label.color.r == 0 && label.color.g == 0 && label.color.b == 0;
                return label.name + ": " + label.text + (black ? "" : " (" + ColorName(label.color) + ")");
            }
            Image picture = c as Image;
            if (picture != null && picture.enabled && picture.sprite != null && picture.GetComponent<Button>() == null)
            {
                return picture.name + ": " + picture.sprite.name;
            }
            Animator animator = c as Animator;
            if (animator != null && animator.Parameters.Count > 0)
            {
                return animator.name + " " + string.Join(", ", animator.Parameters.Select(p => p.Key + "=" + p.Value));
            }
            Collider collider = c as Collider;
            if (collider != null && collider.enabled)
            {
                return "(tap) " + collider.name;
            }
            AudioSource source = c as AudioSource;
            if (source != null && source.isPlaying)
            {
                return "sound playing: " + source.name;
            }
            return null;
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        public float Seconds { get; private set; }
    }
}
