// Stand-in for the Unity engine (not Unity's code): layers, random numbers and other small static helpers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly Dictionary<string, int> s_Extra = new Dictionary<string, int>();
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        // Built-in layers keep Unity's numbers; a project layer gets the next free number from 8 on.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            for (int i = 0; i < s_Names.Length; i++) if (s_Names[i] == layerName) return i;
            lock (s_Extra)
            {
                int n;
                // Any unknown, non-empty name gets a new layer number here, counting up from 8 and
                // giving -1 once 31 is passed, whereas Unity returns -1 for a layer name the
                // project does not define.
                if (!s_Extra.TryGetValue(layerName, out n)) { n = 8 + s_Extra.Count; if (n > 31) return -1; s_Extra[layerName] = n; }
                return n;
            }
        }

        public static string LayerToName(int layer)
        {
            if (layer >= 0 && layer < s_Names.Length) return s_Names[layer];
            lock (s_Extra) foreach (var kv in s_Extra) if (kv.Value == layer) return kv.Key;
            return "";
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            if (layerNames != null) foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }

    public static class Random
    {
        static System.Random s_Rng = new System.Random();
        public static void InitState(int seed) { s_Rng = new System.Random(seed); }
        public static int seed { set { InitState(value); } }
        public static float value { get { return (float)s_Rng.NextDouble(); } }
        public static int Range(int min, int max) { return max <= min ? min : s_Rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)s_Rng.NextDouble() * (max - min); }
        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = s_Rng.NextDouble() * Math.PI * 2, r = Math.Sqrt(s_Rng.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }
        public static Vector3 insideUnitSphere
        {
            get { Vector3 v = onUnitSphere; return v * (float)Math.Pow(s_Rng.NextDouble(), 1.0 / 3.0); }
        }
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = s_Rng.NextDouble() * 2 - 1, a = s_Rng.NextDouble() * Math.PI * 2, r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), (float)z);
            }
        }
        /// <summary>
        /// Three independent uniform Euler angles do not spread rotations evenly, unlike Unity's
        /// rotation, which is uniformly distributed.
        /// </summary>
        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
        public static Color ColorHSV() { return Color.HSVToRGB(value, value, value); }
    }
}
