using UnityEngine;

namespace XLua
{
    /// <summary>
    /// The typed pushers the bridge calls for Unity's value types. The translator is built apart
    /// from this assembly, so they stand as extension methods on it; each hands the boxed value to
    /// PushAny, and the script reads its fields (x, y, z, w or r, g, b, a) by name.
    /// </summary>
    public static class ObjectTranslatorWrapPusher
    {
        public static void PushUnityEngineVector2(this ObjectTranslator translator, System.IntPtr L, Vector2 val)
        {
            translator.PushAny(L, val);
        }

        public static void PushUnityEngineVector3(this ObjectTranslator translator, System.IntPtr L, Vector3 val)
        {
            translator.PushAny(L, val);
        }

        public static void PushUnityEngineVector4(this ObjectTranslator translator, System.IntPtr L, Vector4 val)
        {
            translator.PushAny(L, val);
        }

        public static void PushUnityEngineColor(this ObjectTranslator translator, System.IntPtr L, Color val)
        {
            translator.PushAny(L, val);
        }
    }
}
