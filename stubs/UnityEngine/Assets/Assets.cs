// Stand-in for the Unity engine (not Unity's code): asset loading. Unity's bundles can't be read here.
// A prefab is described in Application.streamingAssetsPath/prefabs.txt, one a line: "<asset path>|<Script1>,<Script2>"
// ('#' starts a comment); "<asset path>/<child path>|<Script1>" describes a child of that prefab carrying just those game
// scripts (cards a prefab holds); "<asset path>/<child path>|GameObject(m_IsActive=false)" keeps that child inactive in
// the prefab, as Unity's m_IsActive does. A GameObject asked for by a name or path that matches a line is a placeholder prefab with
// those scripts on its root; any other GameObject is a blank placeholder; other assets are blank placeholders of the
// asked type (a TextAsset holds the bytes of its file when one exists). A clip's AnimationEvents are described in
// Application.streamingAssetsPath/clips.txt, one clip a line: "<clip name or path>|<time>:<function>[:<string parameter>],...".
// A described clip lasts to its last event when that comes after 1 s (a placeholder clip's length).
// An animator controller's trigger transitions are described in Application.streamingAssetsPath/controllers.txt, one
// controller a line: "<controller name or path>|<from state>:<trigger>:<to state>,..." ('*' as the from state is Any State;
// no trigger, "<from state>::<to state>": taken when the from state's clip ends, Unity's exit time; "::<state>": the
// default state, entered first).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    internal static class Assets
    {
        static Dictionary<string, string[]> s_Prefabs;
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly object s_Lock = new object();

        internal static void ClearCaches()
        {
            lock (s_Lock) { s_Prefabs = null; s_Clips = null; s_Controllers = null; s_Cache.Clear(); } PrefabFields.Reset();
        }

        static string Norm(string path) { return (path ?? "").Replace('\\', '/').Trim().TrimStart('/').ToLowerInvariant(); }

        static string NoExt(string p)
        {
            int slash = p.LastIndexOf('/'), dot = p.LastIndexOf('.');
            return dot > slash ? p.Substring(0, dot) : p;
        }

        static string FileName(string p) { int slash = p.LastIndexOf('/'); return slash >= 0 ? p.Substring(slash + 1) : p; }

        static readonly List<KeyValuePair<string, string[]>> s_Children = new List<KeyValuePair<string, string[]>>();

        static Dictionary<string, string[]> Prefabs
        {
            get
            {
                if (s_Prefabs != null) return s_Prefabs;
                var d = new Dictionary<string, string[]>();
                s_Children.Clear();
                string file = Path.Combine(Application.streamingAssetsPath ?? "", "prefabs.txt");
                if (File.Exists(file))
                {
                    foreach (string raw in File.ReadAllLines(file))
                    {
                        string line = raw;
                        int hash = line.IndexOf('#');
                        if (hash >= 0) line = line.Substring(0, hash);
                        line = line.Trim();
                        if (line.Length == 0) continue;
                        int bar = line.IndexOf('|');
                        string path = Norm(bar >= 0 ? line.Substring(0, bar) : line);
                        string[] scripts = bar >= 0 ? line.Substring(bar + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                        for (int i = 0; i < scripts.Length; i++) scripts[i] = scripts[i].Trim();
                        // "<prefab path>/<child path>|<scripts>": a child of that prefab with those scripts (cards set in a prefab).
                        int sub = path.IndexOf(".prefab/", StringComparison.Ordinal);
                        if (sub >= 0)
                        {
                            string childPath = (bar >= 0 ? line.Substring(0, bar) : line).Replace('\\', '/');
                            childPath = childPath.Substring(childPath.IndexOf(".prefab/", StringComparison.OrdinalIgnoreCase) + 8);
                            s_Children.Add(new KeyValuePair<string, string[]>(path.Substring(0, sub + 7) + "|" + childPath, scripts));
                            continue;
                        }
                        foreach (string key in new[] { path, NoExt(path), FileName(path), NoExt(FileName(path)) })
                            if (!d.ContainsKey(key)) d[key] = scripts;
                    }
                }
                return s_Prefabs = d;
            }
        }

        static Dictionary<string, string[]> s_Clips;

        // "<path or name>|<item>,<item>..." lines of a file in streamingAssetsPath, under each form of the path.
        static Dictionary<string, string[]> ReadDescriptions(string fileName)
        {
            var d = new Dictionary<string, string[]>();
            string file = Path.Combine(Application.streamingAssetsPath ?? "", fileName);
            if (File.Exists(file))
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.IndexOf('#') >= 0 ? raw.Substring(0, raw.IndexOf('#')) : raw;
                    int bar = line.IndexOf('|');
                    if (bar < 0) continue;
                    string key = Norm(line.Substring(0, bar));
                    string[] items = line.Substring(bar + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string k in new[] { key, NoExt(key), FileName(key), NoExt(FileName(key)) })
                        if (!d.ContainsKey(k)) d[k] = items;
                }
            return d;
        }

        static string[] Described(Dictionary<string, string[]> d, string path)
        {
            string n = Norm(path);
            string[] found;
            foreach (string k in new[] { n, NoExt(n), FileName(n), NoExt(FileName(n)) })
                if (d.TryGetValue(k, out found)) return found;
            return null;
        }

        static Dictionary<string, string[]> s_Controllers;

        // controllers.txt: the trigger transitions of each described controller.
        static RuntimeAnimatorController MakeController(string path, string name)
        {
            if (s_Controllers == null) s_Controllers = ReadDescriptions("controllers.txt");
            var controller = new RuntimeAnimatorController { name = name };
            foreach (string t in Described(s_Controllers, path) ?? new string[0])
            {
                string[] parts = t.Trim().Split(':');
                if (parts.Length == 3 && parts[0].Trim().Length == 0 && parts[1].Trim().Length == 0) controller.m_DefaultState = parts[2].Trim();
                else if (parts.Length == 3) controller.m_Transitions.Add(new[] { parts[0].Trim(), parts[1].Trim(), parts[2].Trim() });
            }
            return controller;
        }

        // clips.txt read like prefabs.txt: the events of each described clip.
        static AnimationClip MakeClip(string path, string name)
        {
            if (s_Clips == null) s_Clips = ReadDescriptions("clips.txt");
            var clip = new AnimationClip { name = name };
            foreach (string ev in Described(s_Clips, path) ?? new string[0])
            {
                string[] parts = ev.Trim().Split(':');
                if (parts.Length < 2) continue;
                clip.AddEvent(new AnimationEvent
                {
                    time = float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture),
                    functionName = parts[1].Trim(),
                    stringParameter = parts.Length > 2 ? parts[2].Trim() : ""
                });
                clip.length = Math.Max(clip.length, float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture));
            }
            return clip;
        }

        static string[] ScriptsFor(string name)
        {
            string n = Norm(name);
            string[] s;
            foreach (string key in new[] { n, NoExt(n), FileName(n), NoExt(FileName(n)) })
                if (Prefabs.TryGetValue(key, out s)) return s;
            return null;
        }

        static readonly Dictionary<string, Type> s_Scripts = new Dictionary<string, Type>();

        internal static Type FindScriptType(string name)
        {
            lock (s_Scripts)
            {
                Type t;
                if (!s_Scripts.TryGetValue(name, out t)) s_Scripts[name] = t = SearchScriptType(name);
                return t;
            }
        }

        static Type SearchScriptType(string name)
        {
            try { System.Reflection.Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
            Type simple = null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name, false);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
                if (simple != null) continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type c in types)
                    if (c != null && c.Name == name && typeof(Component).IsAssignableFrom(c)) { simple = c; break; }
            }
            return simple;
        }

        internal static GameObject MakePrefab(string assetName)
        {
            string display = NoExt(FileName((assetName ?? "").Replace('\\', '/')));
            GameObject go = new GameObject(display, true, true, true);
            string[] scripts = ScriptsFor(assetName);
            if (scripts != null)
            {
                // "<asset path>|<engine components only>": a prefab without game scripts (none is added on GetComponent).
                go.m_ScriptsListed = scripts.Length > 0 && Array.TrueForAll(scripts, s =>
                    { Type t = FindScriptType(s.Split('(')[0].Trim()); return t != null && t.Assembly == typeof(GameObject).Assembly; });
                foreach (string s in scripts) AddScript(go, s, assetName);
                string own = Norm(assetName);
                foreach (KeyValuePair<string, string[]> child in s_Children)
                {
                    int bar = child.Key.IndexOf('|');
                    string parent = child.Key.Substring(0, bar);
                    if (Array.IndexOf(new[] { parent, NoExt(parent), FileName(parent), NoExt(FileName(parent)) }, own) < 0) continue;
                    GameObject c = go.transform.Find(child.Key.Substring(bar + 1)).gameObject;
                    // "<prefab path>/<child path>|GameObject(m_IsActive=false)": a child the prefab keeps inactive.
                    if (child.Value.Length == 1 && child.Value[0].Replace(" ", "") == "GameObject(m_IsActive=false)") { c.SetActive(false); continue; }
                    c.m_ScriptsListed = true;
                    foreach (string s in child.Value) AddScript(c, s, child.Key);
                }
            }
            PrefabFields.Apply(go, assetName);
            return go;
        }

        // A prefab's script holds an empty list or array in each serialized list or array field it leaves unset, as
        // Unity's serializer gives it one, also inside the script's serializable structs.
        static void SerializedEmpty(Component c)
        {
            for (Type k = c.GetType(); k != null && k.Assembly != typeof(Component).Assembly; k = k.BaseType)
                SerializedEmpty(c, k);
        }

        static void SerializedEmpty(object o, Type k)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            foreach (System.Reflection.FieldInfo f in k.GetFields(flags))
            {
                if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
                Type ft = f.FieldType;
                bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
                if ((ft.IsArray && ft.GetArrayRank() == 1) || list)
                {
                    if (f.GetValue(o) == null) f.SetValue(o, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                }
                else if (ft.IsValueType && !ft.IsPrimitive && !ft.IsEnum && ft.IsSerializable
                    && ft.Assembly != typeof(Component).Assembly && ft.Assembly != typeof(object).Assembly)
                {
                    object v = f.GetValue(o);
                    SerializedEmpty(v, ft);
                    f.SetValue(o, v);
                }
            }
        }

        // "Script(field=value;other=value)": the script with the values its prefab sets in those fields (ints, bools,
        // floats, strings, enums; an asset field, e.g. an Animation's default clip m_Clip, names its asset), as a prefab
        // keeps its serialized fields.
        static void AddScript(GameObject go, string spec, string owner)
        {
            string name = spec, values = null;
            int open = spec.IndexOf('(');
            if (open > 0 && spec.EndsWith(")")) { name = spec.Substring(0, open).Trim(); values = spec.Substring(open + 1, spec.Length - open - 2); }
            Type t = FindScriptType(name);
            if (t == null) { Debug.LogError("prefabs.txt: script '" + name + "' of '" + owner + "' not found"); return; }
            Component c = Engine.AddComponent(go, t);
            SerializedEmpty(c);
            if (values == null) return;
            foreach (string pair in values.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0) continue;
                string field = pair.Substring(0, eq).Trim(), text = pair.Substring(eq + 1).Trim();
                System.Reflection.FieldInfo f = null;
                for (Type k = t; f == null && k != null; k = k.BaseType)
                    f = k.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                        | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (f == null) { Debug.LogError("prefabs.txt: field '" + field + "' of '" + name + "' not found"); continue; }
                f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, text)
                    : typeof(Object).IsAssignableFrom(f.FieldType) ? Load(text, f.FieldType, null)
                    : Convert.ChangeType(text, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        static readonly string[] s_TextExts = { "", ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".dat" };

        internal static string FindFile(string dir, string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            foreach (string ext in s_TextExts)
            {
                string p = string.IsNullOrEmpty(dir) ? path + ext : Path.Combine(dir, path + ext);
                if (File.Exists(p)) return p;
            }
            return null;
        }

        // Creates the placeholder asset of the asked type. searchDirs: where a TextAsset's file may be.
        internal static Object Load(string path, Type type, string[] searchDirs)
        {
            if (type == null || type == typeof(Object)) type = GuessType(path);
            string key = Norm(path) + "|" + type.FullName;
            lock (s_Lock)
            {
                Object cached;
                if (s_Cache.TryGetValue(key, out cached) && cached) return cached;
            }
            Object asset = Create(path, type, searchDirs);
            if (asset != null) lock (s_Lock) s_Cache[key] = asset;
            return asset;
        }

        static Object Create(string path, Type type, string[] searchDirs)
        {
            string name = NoExt(FileName((path ?? "").Replace('\\', '/')));
            if (type == typeof(GameObject)) return MakePrefab(path);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = MakePrefab(path);
                return go.GetComponent(type);
            }
            if (type == typeof(TextAsset))
            {
                if (searchDirs != null)
                    foreach (string dir in searchDirs)
                    {
                        string f = FindFile(dir, path);
                        if (f != null) return new TextAsset(File.ReadAllBytes(f)) { name = name };
                    }
                return null;
            }
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
            if (type == typeof(Shader)) return Shader.Find(name);
            if (type == typeof(Font)) return new Font(name);
            if (type == typeof(AudioClip)) return AudioClip.Create(name, 44100, 1, 44100, false);
            if (type == typeof(AnimationClip)) return MakeClip(path, name);
            if (type == typeof(RuntimeAnimatorController)) return MakeController(path, name);
            if (!type.IsAbstract && typeof(Object).IsAssignableFrom(type))
            {
                try
                {
                    Object o = (Object)Activator.CreateInstance(type, true);
                    o.name = name;
                    return o;
                }
                catch (Exception) { }
            }
            return null;
        }

        internal static Type GuessType(string path)
        {
            string ext = Path.GetExtension(path ?? "").ToLowerInvariant();
            switch (ext)
            {
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": return typeof(Texture2D);
                case ".mat": return typeof(Material);
                case ".txt": case ".bytes": case ".json": case ".xml": case ".csv": return typeof(TextAsset);
                case ".anim": return typeof(AnimationClip);
                case ".controller": case ".overridecontroller": return typeof(RuntimeAnimatorController);
                case ".mp3": case ".ogg": case ".wav": return typeof(AudioClip);
                case ".shader": return typeof(Shader);
                case ".ttf": case ".otf": case ".fontsettings": return typeof(Font);
                default: return typeof(GameObject);
            }
        }
    }

    public static class Resources
    {
        static string[] Dirs
        {
            get { return new[] { Path.Combine(Application.dataPath, "Resources"), Application.streamingAssetsPath }; }
        }

        /// <summary>
        /// Any path gives an asset here: a placeholder when nothing matches, for most types. Unity
        /// instead returns null for a path with no asset under a Resources folder; in this stub
        /// only a TextAsset with no file found, or a type it cannot create, gives null.
        /// </summary>
        public static Object Load(string path) { return Assets.Load(path, typeof(Object), Dirs); }
        public static Object Load(string path, Type systemTypeInstance) { return Assets.Load(path, systemTypeInstance, Dirs); }
        public static T Load<T>(string path) where T : Object { return Assets.Load(path, typeof(T), Dirs) as T; }
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { m_Asset = Assets.Load(path, type, Dirs) }; }
        /// <summary>
        /// LoadAll always returns an empty array, unlike Unity, which returns every asset of the
        /// type found in that Resources folder.
        /// </summary>
        public static Object[] LoadAll(string path) { return new Object[0]; }
        public static Object[] LoadAll(string path, Type systemTypeInstance) { return (Object[])Array.CreateInstance(systemTypeInstance, 0); }
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
        public static T GetBuiltinResource<T>(string path) where T : Object { return Assets.Load(path, typeof(T), null) as T; }
        public static Object GetBuiltinResource(Type type, string path) { return Assets.Load(path, type, null); }
        /// <summary>
        /// Does nothing, unlike Unity, which unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        /// <summary>
        /// Nothing is unloaded, unlike Unity, which unloads assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Object.FindObjectsOfType<T>(); }
        public static Object[] FindObjectsOfTypeAll(Type type) { return Object.FindObjectsOfType(type); }
    }

    // A bundle keeps its name and where it was read from; its assets are placeholders (see Assets).
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        internal string m_Dir;
        internal byte[] m_Bytes;

        internal AssetBundle() { }

        internal static AssetBundle Make(string name, string dir, byte[] bytes)
        {
            AssetBundle b = new AssetBundle { m_Dir = dir, m_Bytes = bytes };
            b.name = name ?? "";
            lock (s_Loaded) s_Loaded.Add(b);
            return b;
        }

        string[] Dirs { get { return m_Dir == null ? new string[0] : new[] { m_Dir, Path.Combine(m_Dir, Path.GetFileNameWithoutExtension(name)) }; } }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0u, 0ul); }
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0ul); }
        /// <summary>
        /// The crc and offset arguments are ignored, and only the file's existence is checked,
        /// never its contents. Unity checks a nonzero crc against the bundle and reads the bundle
        /// starting at offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return Make(Path.GetFileName(path), Path.GetDirectoryName(Path.GetFullPath(path)), null);
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest { m_Bundle = LoadFromFile(path) }; }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return LoadFromFileAsync(path); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset) { return LoadFromFileAsync(path); }
        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0u); }
        /// <summary>
        /// The crc argument is ignored and the bytes are kept without being parsed. Unity reads the
        /// bundle out of them and checks a nonzero crc.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) { return binary == null ? null : Make("", null, binary); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest { m_Bundle = LoadFromMemory(binary) }; }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc) { return LoadFromMemoryAsync(binary); }
        public static AssetBundle CreateFromFile(string path) { return LoadFromFile(path); }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return LoadFromMemory(binary); }
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) { return LoadFromMemoryAsync(binary); }

        public static AssetBundle[] GetAllLoadedAssetBundles() { lock (s_Loaded) return s_Loaded.ToArray(); }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { lock (s_Loaded) { foreach (AssetBundle b in s_Loaded) b.m_Destroyed = true; s_Loaded.Clear(); } }

        /// <summary>
        /// Always false, even for a bundle of scenes, unlike Unity, which reports whether the
        /// bundle holds streamed scenes.
        /// </summary>
        public bool isStreamedSceneAssetBundle { get { return false; } }
        public Object mainAsset { get { return LoadAsset(name); } }
        /// <summary>
        /// Always true, unlike Unity, which is true only for an asset the bundle holds.
        /// </summary>
        public bool Contains(string name) { return true; }
        /// <summary>
        /// Always empty here, unlike Unity, which lists the names of all assets in the bundle; the
        /// same holds for GetAllScenePaths and the scene paths.
        /// </summary>
        public string[] GetAllAssetNames() { return new string[0]; }
        public string[] GetAllScenePaths() { return new string[0]; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type) { return Assets.Load(name, type, Dirs); }
        public Object Load(string name) { return LoadAsset(name); }
        public Object Load(string name, Type type) { return LoadAsset(name, type); }
        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest { m_Asset = LoadAsset(name, type) }; }
        /// <summary>
        /// Always empty here, unlike Unity, which loads every asset the bundle holds, or every one
        /// of the asked type.
        /// </summary>
        public Object[] LoadAllAssets() { return new Object[0]; }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public Object[] LoadAllAssets(Type type) { return (Object[])Array.CreateInstance(type, 0); }
        public AssetBundleRequest LoadAllAssetsAsync() { return new AssetBundleRequest { m_All = new Object[0] }; }
        public AssetBundleRequest LoadAllAssetsAsync<T>() { return new AssetBundleRequest { m_All = new Object[0] }; }
        public AssetBundleRequest LoadAllAssetsAsync(Type type) { return new AssetBundleRequest { m_All = new Object[0] }; }
        public Object[] LoadAssetWithSubAssets(string name) { Object o = LoadAsset(name); return o != null ? new[] { o } : new Object[0]; }
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object { T o = LoadAsset<T>(name); return o != null ? new[] { o } : new T[0]; }

        /// <summary>
        /// The argument is ignored. This only drops the bundle from the loaded list and marks it
        /// destroyed, unlike Unity, which with true also destroys the objects loaded from the
        /// bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            lock (s_Loaded) s_Loaded.Remove(this);
            m_Destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        public AssetBundle assetBundle { get { return m_Bundle; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object m_Asset;
        internal Object[] m_All;
        public Object asset { get { return m_Asset ?? (m_All != null && m_All.Length > 0 ? m_All[0] : null); } }
        public Object[] allAssets { get { return m_All ?? (m_Asset != null ? new[] { m_Asset } : new Object[0]); } }
    }

    public sealed class AssetBundleManifest : Object
    {
        internal AssetBundleManifest() { }
        /// <summary>
        /// The manifest always answers with no bundles, no dependencies and a default hash, unlike
        /// Unity's, which lists the built bundles and their dependencies.
        /// </summary>
        public string[] GetAllAssetBundles() { return new string[0]; }
        public string[] GetAllDependencies(string assetBundleName) { return new string[0]; }
        public string[] GetDirectDependencies(string assetBundleName) { return new string[0]; }
        public Hash128 GetAssetBundleHash(string assetBundleName) { return new Hash128(); }
    }

    public struct Hash128
    {
        /// <summary>
        /// Always false. Parse ignores its string and ToString gives one fixed string whatever the
        /// hash, unlike Unity, which parses the hex string into the hash value.
        /// </summary>
        public bool isValid { get { return false; } }
        public static Hash128 Parse(string hashString) { return new Hash128(); }
        public override string ToString() { return "00000000000000000000000000000000"; }
    }
}
