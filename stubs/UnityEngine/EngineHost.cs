// Stand-in for the Unity engine: the host-facing side, used by the player (stubs/Player) and the tests.
//
//   EngineHost.SetDataFolder(folder)      persistentDataPath (and temporaryCachePath = folder/cache, PlayerPrefs)
//   EngineHost.ResourcesRoot              resources folder; default <AppContext.BaseDirectory>/Resources
//   EngineHost.CreateStart(type)          a scene object carrying that component, its fields wired as in a prefab
//   EngineHost.Frame(deltaSeconds)        one frame: Start, Update, coroutines, LateUpdate, end of frame, Destroy
//   EngineHost.Dump()                     the screen dump: active hierarchy with the visible state of UI components
//   EngineHost.SetReachability(r)         what Application.internetReachability reports
//   EngineHost.SetInput(pos, down, up)    pointer state for the next frame (button down/up last one frame);
//                                         the player: call UnityEngine.EngineHost.SetInput x,y true|false true|false
//   EngineHost.Type(field, text)          types text into an InputField (validation, limit, change event)
//   EngineHost.Tap()                      a touch on a control: the focused InputField loses its focus
//   EngineHost.FindType(name)             a type by full or short name in the loaded assemblies
//   EngineHost.QuitRequested              set by Application.Quit
//   EngineHost.Reset()                    destroys the whole scene and forgets loaded assets (for tests)
//
// GB2312 and the other code pages are registered when this assembly loads, before the project's code runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static bool QuitRequested { get; set; }

        public static int FrameCount { get; private set; }

        [ModuleInitializer]
        internal static void RegisterCodePages()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static void SetDataFolder(string folder)
        {
            Application.s_PersistentDataPath = Path.GetFullPath(folder);
            Directory.CreateDirectory(Application.temporaryCachePath);
            PlayerPrefs.Reload();
        }

        public static void SetReachability(NetworkReachability reachability)
        {
            Application.s_Reachability = reachability;
        }

        public static void SetInput(Vector3 mousePosition, bool buttonDown, bool buttonUp, params Touch[] touches)
        {
            Input.s_MousePosition = mousePosition;
            Input.s_Down = buttonDown;
            Input.s_Up = buttonUp;
            Input.s_Touches = touches;
        }

        // The pointer alone, the form the player's call reaches (a Vector2 argument).
        public static void SetInput(Vector2 mousePosition, bool buttonDown, bool buttonUp)
        {
            SetInput((Vector3)mousePosition, buttonDown, buttonUp);
        }

        public static void Type(InputField field, string text)
        {
            field.Type(text);
        }

        // The event system deselects the focused field when a touch lands on another control.
        public static void Tap()
        {
            InputField.s_Focused = null;
        }

        public static GameObject CreateStart(Type component)
        {
            GameObject go = new GameObject(component.Name, false);
            go.AddComponent(component);
            Prefab.Wire(go);
            go.m_InScene = true;
            Runtime.Roots.Add(go);
            Runtime.Announce(go);
            return go;
        }

        public static void Frame(float deltaSeconds)
        {
            FrameCount++;
            Time.s_DeltaTime = deltaSeconds;
            Time.s_Time += deltaSeconds;
            List<Behaviour> behaviours = Runtime.ActiveBehaviours();
            foreach (Behaviour b in behaviours)
            {
                if (!b.m_Started && Runtime.Live(b))
                {
                    b.m_Started = true;
                    Runtime.Send(b, "Start");
                }
            }
            Each(behaviours, "Update");
            Runtime.RunCoroutines(false);
            Each(behaviours, "LateUpdate");
            Runtime.RunCoroutines(true);
            Runtime.DestroyPending();
            Input.s_Down = false;
            Input.s_Up = false;
            Input.s_Touches = new Touch[0];
        }

        private static void Each(List<Behaviour> behaviours, string message)
        {
            foreach (Behaviour b in behaviours)
            {
                if (b.m_Started && Runtime.Live(b))
                {
                    Runtime.Send(b, message);
                }
            }
        }

        public static void Reset()
        {
            foreach (GameObject root in Runtime.Roots.ToArray())
            {
                Object.Destroy(root);
            }
            Runtime.DestroyPending();
            Runtime.Coroutines.Clear();
            Resources.ClearCache();
            QuitRequested = false;
            SetInput(Vector3.zero, false, false);
        }

        public static Type FindType(string name)
        {
            if (!s_Types.TryGetValue(name, out Type found))
            {
                IEnumerable<Type> all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                });
                found = all.FirstOrDefault(t => t.FullName == name) ?? all.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
                if (found != null)
                {
                    s_Types[name] = found;
                }
            }
            return found;
        }

        // The renderer's stand-in: one line per active object, indented by depth.
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject root in Runtime.Roots.ToArray())
            {
                Dump(root, 0, sb);
            }
            return sb.ToString();
        }

        private static void Dump(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.m_ActiveSelf || go.m_Destroyed)
            {
                return;
            }
            sb.Append(' ', depth * 2).Append(go.name);
            List<string> scripts = new List<string>();
            foreach (Component c in go.m_Components)
            {
                if (c is Behaviour b && !b.enabled)
                {
                    continue;
                }
                string state = State(c);
                if (state != null)
                {
                    sb.Append("  ").Append(state);
                }
                else if (c.GetType().Assembly != typeof(EngineHost).Assembly)
                {
                    scripts.Add(c.GetType().Name);
                }
            }
            if (scripts.Count > 0)
            {
                sb.Append("  <").Append(string.Join(", ", scripts)).Append('>');
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                Dump(child.m_GameObject, depth + 1, sb);
            }
        }

        private static string State(Component c)
        {
            switch (c)
            {
                case Text t:
                    return "Text \"" + t.text.Replace("\n", "\\n") + "\"";
                case InputField f:
                    return "InputField \"" + (f.contentType == InputField.ContentType.Password ? new string('*', f.text.Length) : f.text) + "\"";
                case Toggle t:
                    return "Toggle " + (t.isOn ? "on" : "off");
                case Slider s:
                    return "Slider " + s.value.ToString("0.00", CultureInfo.InvariantCulture);
                case Button b:
                    return b.interactable ? "Button" : "Button (not interactable)";
                case Image i:
                    return "Image " + (i.sprite != null ? i.sprite.name : "(none)")
                        + (i.fillAmount < 1f ? " fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "");
                case RawImage r:
                    return "RawImage " + (r.texture != null ? r.texture.name : "(none)");
                default:
                    return null;
            }
        }
    }
}
