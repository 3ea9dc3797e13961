// The short host example: the Unity player's part and no more. It sets the application paths, builds the first
// scene with ShellRoot, knows each scene's root scripts (scene files are not written), runs the frame loop, and
// reads typed commands so a person can use the UI: dump, click NAME [N], type NAME [N] TEXT, drag NAME DX DY, wait N,
// pause, resume, quit.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Host.Start(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-player"));
            // The player runs frames on while a person reads and types, as Unity's player does;
            // the commands come from a reader thread and run between two frames.
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string read;
                while ((read = Console.ReadLine()) != null) lines.Add(read);
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();
            while (true)
            {
                string line;
                if (!lines.TryTake(out line))
                {
                    if (lines.IsCompleted) return 0;
                    Host.Wait(1);
                    continue;
                }
                line = line.Trim();
                if (line.Length == 0) continue;
                string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                // click NAME N, type NAME N TEXT: the Nth object of that name in the dump's order.
                string[] rest = words.Length > 2 ? words[2].Split(new[] { ' ' }, 2) : new string[0];
                int nth = 0;
                if (rest.Length > 0 && (words[0] == "click" || words[0] == "type" && rest.Length > 1) && int.TryParse(rest[0], out nth)) words[2] = rest.Length > 1 ? rest[1] : null;
                switch (words[0])
                {
                    case "quit":
                        return 0;
                    case "dump":
                        Console.Write(Host.Dump());
                        break;
                    case "wait":
                        Host.Wait(words.Length > 1 ? int.Parse(words[1]) : 1);
                        break;
                    case "click":
                        GameObject target = words.Length > 1 ? Host.FindActive(words[1], nth) : null;
                        Console.WriteLine(target == null ? "no such object" : Host.Click(target) ? "clicked" : "the tap reached nothing (the game's input is closed)");
                        Host.Wait(1);
                        break;
                    case "type":
                        Console.WriteLine(words.Length > 2 && Host.Type(words[1], words[2], nth) ? "typed" : "no such input field");
                        Host.Wait(1);
                        break;
                    case "pause": // the game to the background and back (OnApplicationPause), as the device sends it
                    case "resume":
                        EngineHost.SetPaused(words[0] == "pause");
                        Host.Wait(1);
                        break;
                    case "drag":
                        Console.WriteLine(rest.Length > 1 && Host.Drag(Host.FindActive(words[1]), new Vector2(float.Parse(rest[0]), float.Parse(rest[1])))
                            ? "dragged" : "no such object");
                        break;
                    default:
                        Console.WriteLine("commands: dump, click NAME [N], type NAME [N] TEXT, drag NAME DX DY, wait N, pause, resume, quit");
                        break;
                }
            }
        }
    }

    /// <summary>The player's part: paths, scenes with their root scripts, frame loop, and input.</summary>
    public static class Host
    {
        public static void Start(string persistentDataPath)
        {
            string dataPath = AppContext.BaseDirectory;
            Directory.CreateDirectory(persistentDataPath);
            string cache = Path.Combine(persistentDataPath, "cache");
            Directory.CreateDirectory(cache);
            EngineHost.SetPaths(dataPath, Path.Combine(dataPath, "StreamingAssets"), persistentDataPath, cache);
            NativeSdkStandIn.NativeSdk.Register();
            EngineHost.RegisterScene("shell", BuildShell);
            EngineHost.RegisterScene("logo", BuildLogo);
            EngineHost.RegisterScene("update", BuildUpdate);
            EngineHost.RegisterScene("game", BuildGame);
            EngineHost.LoadFirstScene("shell");
        }

        /// <summary>Frames follow the wall clock, one each EngineHost.FrameDelta, as a device's player
        /// does: the game's own timers (request timeouts, fades) then see the time pass that the
        /// server and the threads around them take.</summary>
        public static bool RealTime = true;

        static readonly Stopwatch clock = new Stopwatch();
        static long frames;

        public static void Wait(int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (RealTime)
                {
                    if (!clock.IsRunning) clock.Start();
                    double due = frames * (double)EngineHost.FrameDelta * 1000.0;
                    double ahead = due - clock.Elapsed.TotalMilliseconds;
                    if (ahead > 0) Thread.Sleep((int)Math.Ceiling(ahead));
                    else if (ahead < -1000) frames = (long)(clock.Elapsed.TotalMilliseconds / (EngineHost.FrameDelta * 1000.0));
                }
                frames++;
                EngineHost.RunFrame();
            }
        }

        static void BuildShell()
        {
            AddScript(new GameObject("ShellRoot"), "ShellRoot");
        }

        static void BuildLogo()
        {
            GameObject root = new GameObject("ShowLogoView", typeof(RectTransform));
            Child(root, "Panel_logo").AddComponent<CanvasGroup>();
            Child(root, "Panel_logo2").AddComponent<CanvasGroup>();
            AddScript(root, "game.modules.firstStart.ShowLogoView");
        }

        static void BuildUpdate()
        {
            AddScript(new GameObject("UpdateRoot"), "UpdateRoot");
            GameObject root = new GameObject("UpdateView", typeof(RectTransform));
            GameObject loading = Child(root, "Panel_loading1");
            Child(loading, "Image_loading1_loading1_fill").AddComponent<Image>();
            Child(loading, "Text_loading1_hint2").AddComponent<Text>();
            Child(loading, "Text_loading1_hint3").AddComponent<Text>();
            GameObject popup = Child(root, "Panel_popup");
            Child(popup, "Text_caption4").AddComponent<Text>();
            Child(popup, "btn_qx").AddComponent<Image>();
            Child(popup, "btn_qd").AddComponent<Image>();
            AddScript(root, "UpdateView");
        }

        static void BuildGame()
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            // The scene's camera takes taps on the heroes' colliders (HeroBodyTrigger.SetEnable switches it).
            camera.AddComponent<PhysicsRaycaster>();
            // It carries the motion blur that DOALayerManager.Mb switches (the draw-card scene) too.
            camera.AddComponent(System.Type.GetType("UnityStandardAssets.ImageEffects.MotionBlur, Plugins", true));
            // The main camera plays the scene's camera clips (CameraTool puts them on its Animation);
            // their events ("stop") reach CameraTool's listeners through its AnimationTrigger.
            camera.AddComponent<Animation>();
            AddScript(camera, "game.common.AnimationTrigger");
            new GameObject("EventSystem").AddComponent<EventSystem>();
            GameObject outGame = new GameObject("BattleOutGame", typeof(RectTransform));
            Child(outGame, "btn_qd").AddComponent<Button>();
            AddScript(outGame, "UIBattleOutGameView");
            foreach (string name in new[] { "NoneUI", "MainLayer", "EffectLayer", "RootContainer", "CameraContainer", "CameraLayer",
                "HpBarLayer", "BuffHintLayer", "HeroLayer", "DamageLayer", "TopEffectLayer" })
                new GameObject(name);
            // The UI canvas draws through CameraUI, the alert canvas through CameraAlert (made below).
            GameObject canvasUi = new GameObject("CanvasUI", typeof(RectTransform));
            Canvas uiCanvas = canvasUi.AddComponent<Canvas>();
            // The game's canvases take touches through its own raycaster, which holds its input switch.
            AddScript(canvasUi, "Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast");
            foreach (string name in new[] { "PanelLayer", "MainResouce", "BackButtonLayer", "ServerLayer", "FightPowerLayer" })
                Child(canvasUi, name);
            GameObject canvasAlert = new GameObject("CanvasAlert", typeof(RectTransform));
            Canvas alertCanvas = canvasAlert.AddComponent<Canvas>();
            AddScript(canvasAlert, "Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast");
            Child(canvasAlert, "AlertLayer");
            for (int i = 0; i < jalvonia.game.common.manager.DOALayerManager.AlertNum; i++)
            {
                Child(canvasAlert, "mask_" + i);
                Child(canvasAlert, "blur_" + i);
                Child(canvasAlert, "alert_" + i);
            }
            // The novice guide's overlay (Guide) and the fortune wheels go under GuideLayer.
            Child(canvasAlert, "GuideLayer");
            Child(Child(canvasAlert, "TopPopLayer"), "UICommonGC");
            // The UI cameras are orthographic, a unit a pixel (a screen-space canvas's camera): a screen point maps to the
            // UI's plane (the guild treasure map's areas are found so).
            foreach (Canvas canvas in new[] { uiCanvas, alertCanvas })
            {
                Camera cameraUi = new GameObject(canvas == uiCanvas ? "CameraUI" : "CameraAlert").AddComponent<Camera>();
                cameraUi.orthographic = true;
                cameraUi.orthographicSize = Screen.height / 2f;
                canvas.renderMode = RenderMode.ScreenSpaceCamera;
                canvas.worldCamera = cameraUi;
            }
            new GameObject("AVGCamera").AddComponent<Camera>();
            AddScript(new GameObject("GameRoot"), "GameRoot");
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>Scene files name their scripts; so does the player, by the script's class name.</summary>
        static Component AddScript(GameObject go, string typeName)
        {
            Type type = System.Reflection.Assembly.Load("Assembly-CSharp").GetType(typeName, true);
            return go.AddComponent(type);
        }

        /// <summary>The active objects, one a line, indented by depth, with the texts they show.</summary>
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            Walk((t, depth) =>
            {
                sb.Append(' ', depth * 2).Append(t.name);
                // GetComponents, not GetComponent: on a prefab placeholder GetComponent adds what it asks for.
                foreach (Text text in t.GetComponents<Text>())
                    if (!string.IsNullOrEmpty(text.text)) sb.Append(" \"").Append(text.text).Append('"');
                foreach (InputField input in t.GetComponents<InputField>())
                    sb.Append(" [input \"").Append(input.text).Append("\"]");
                sb.Append('\n');
            });
            return sb.ToString();
        }

        /// <summary>Each active object with its depth, in the dump's order: the roots, each followed by its children.</summary>
        static void Walk(Action<Transform, int> visit)
        {
            foreach (GameObject go in EngineHost.AllObjects())
                if (go.transform.parent == null && go.activeInHierarchy) Walk(go.transform, 0, visit);
        }

        static void Walk(Transform t, int depth, Action<Transform, int> visit)
        {
            if (!t.gameObject.activeSelf) return;
            visit(t, depth);
            for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), depth + 1, visit);
        }

        /// <summary>The Nth (from 1) active object of that name (or path ending) in the dump's order; 0: the deepest-last found.</summary>
        public static GameObject FindActive(string name, int nth)
        {
            if (nth <= 0) return FindActive(name);
            GameObject found = null;
            Walk((t, depth) => { if ((t.name == name || PathOf(t).EndsWith("/" + name)) && --nth == 0) found = t.gameObject; });
            return found;
        }

        /// <summary>The active object of that name (or path ending), the deepest-last found.</summary>
        public static GameObject FindActive(string name)
        {
            GameObject found = null;
            foreach (GameObject go in EngineHost.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go.name == name || PathOf(go.transform).EndsWith("/" + name)) found = go;
            }
            return found;
        }

        static string PathOf(Transform t)
        {
            return t.parent == null ? "/" + t.name : PathOf(t.parent) + "/" + t.name;
        }

        /// <summary>Pointer down, up and click on the object, as a touch on it sends them.</summary>
        public static bool Click(string name, int nth = 0)
        {
            return Click(FindActive(name, nth));
        }

        /// <summary>Pointer down, up and click on this object (one of several of the same name, such as a list's items);
        /// false when its canvas's raycasters give the touch no target (the game's input closed): the finger only lifts.</summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            PointerEventData data = Press(go);
            if (data.pointerEnter == null)
            {
                Input.SetMouseButton(0, false);
                return false;
            }
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            // The finger lifts: the engine's mouse button 0 goes down and up the next frame (Input.GetMouseButtonDown/Up).
            Input.SetMouseButton(0, false);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            return true;
        }

        /// <summary>A finger on the object: the engine's mouse is at its place on the screen (a 3D object's collider's, through
        /// the main camera), button 0 pressed. The raycasters of the object's canvas decide, as the input module asks them,
        /// whether the touch reaches it (pointerEnter null when not); an object with none (a 3D one) takes it.</summary>
        static PointerEventData Press(GameObject go)
        {
            Canvas[] canvases = go.transform.root.GetComponents<Canvas>();
            Collider[] colliders = go.GetComponents<Collider>();
            Vector3 at = canvases.Length == 0 && colliders.Length > 0 ? colliders[0].bounds.center : go.transform.position;
            Vector2 place = RectTransformUtility.WorldToScreenPoint(canvases.Length > 0 ? canvases[0].worldCamera : Camera.main, at);
            Input.SetMousePosition(place);
            Input.SetMouseButton(0, true);
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.pointerPress = data.pointerEnter = go;
            data.position = data.pressPosition = place;
            List<RaycastResult> hits = new List<RaycastResult>();
            BaseRaycaster[] raycasters = go.transform.root.GetComponents<BaseRaycaster>();
            foreach (BaseRaycaster raycaster in raycasters)
                if (raycaster.IsActive()) raycaster.Raycast(data, hits);
            EventSystem.current.SetPointerOver(hits.Count > 0 ? hits[0].gameObject : null);
            if (raycasters.Length > 0 && hits.Count == 0) data.pointerEnter = null;
            return data;
        }

        /// <summary>A finger pressed on the object moves by delta over two frames and lifts: pointer down, then drag begin
        /// and drag at the moved place (and exit, when the finger leaves the object), drag end and up, as Unity's input module sends them (no click after a drag).</summary>
        public static bool Drag(GameObject go, Vector2 delta)
        {
            if (go == null || !go.activeInHierarchy) return false;
            PointerEventData data = Press(go);
            if (data.pointerEnter == null)
            {
                Input.SetMouseButton(0, false);
                return false;
            }
            data.pointerDrag = go;
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            Wait(1);
            data.delta = delta;
            data.position += delta;
            Input.SetMousePosition(data.position);
            // The drag begins once the finger has moved (past Unity's drag threshold), so begin drag sees the moved position.
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.beginDragHandler);
            data.dragging = true;
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.dragHandler);
            // A finger that leaves the object's rect sends it pointer exit, as Unity's input module does.
            Canvas[] canvases = go.transform.root.GetComponents<Canvas>();
            if (go.transform is RectTransform && !RectTransformUtility.RectangleContainsScreenPoint((RectTransform)go.transform, data.position,
                canvases.Length > 0 ? canvases[0].worldCamera : Camera.main))
                ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            Wait(1);
            Input.SetMouseButton(0, false);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.endDragHandler);
            Wait(1);
            return true;
        }

        /// <summary>Types the text into the input field, then ends the edit.</summary>
        public static bool Type(string name, string text, int nth = 0)
        {
            GameObject go = FindActive(name, nth);
            InputField[] inputs = go == null ? new InputField[0] : go.GetComponentsInChildren<InputField>();
            InputField input = inputs.Length > 0 ? inputs[0] : null;
            if (input == null) return false;
            input.text = text;
            input.onEndEdit.Invoke(text);
            return true;
        }
    }
}
