// Stand-in for xLua's LuaEnv: one real Lua 5.4 state (KeraLua) with its object translator, the error
// handler the generated bridge calls through, and `require` loaders written in C# (CustomLoader).
using System;
using System.Collections.Generic;
using System.Text;
using KeraLua;

namespace XLua
{
    /// <summary>
    /// Unlike xLua's LuaEnv, which is IDisposable and has Tick, GC and Dispose, this one has none
    /// of these, so its Lua state is never closed.
    /// </summary>
    public class LuaEnv
    {
        public delegate byte[] CustomLoader(ref string filepath);

        internal IntPtr rawL;
        internal ObjectTranslator translator;
        internal readonly object luaEnvLock = new object();
        internal int errorFuncRef;

        KeraLua.Lua lua;
        readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        readonly KeraLua.LuaFunction searcher;
        LuaTable global;

        static readonly KeraLua.LuaFunction errorHandler = ErrorHandler;

        public LuaEnv()
        {
            lock (luaEnvLock)
            {
                lua = new KeraLua.Lua(true);
                rawL = lua.Handle;
                translator = new ObjectTranslator(this, rawL);

                lua.PushCFunction(errorHandler);
                errorFuncRef = lua.Ref(LuaRegistry.Index);

                // The C# loaders are asked right after package.preload, before the file searchers.
                searcher = Searcher;
                Run("table.insert(package.searchers, 2, ...)", "xlua_init", () => lua.PushCFunction(searcher), 1);
            }
        }

        public LuaTable Global
        {
            get
            {
                lock (luaEnvLock)
                {
                    if (global == null)
                    {
                        lua.PushGlobalTable();
                        global = new LuaTable(lua.Ref(LuaRegistry.Index), this);
                    }
                    return global;
                }
            }
        }

        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        /// <summary>Runs a chunk of Lua source; returns its results converted to C# values.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            // xLua's DoString also takes an optional env table to run the chunk in; this one has
            // no such argument, so the chunk runs with the global environment.
            lock (luaEnvLock)
            {
                int top = lua.GetTop();
                lua.RawGetInteger(LuaRegistry.Index, errorFuncRef);
                int errFunc = lua.GetTop();
                if (lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK)
                    ThrowError(top);
                if (lua.PCall(0, -1, errFunc) != LuaStatus.OK)
                    ThrowError(top);
                var results = new object[lua.GetTop() - errFunc];
                for (int i = 0; i < results.Length; i++)
                    results[i] = translator.GetObject(rawL, errFunc + 1 + i, typeof(object));
                lua.SetTop(top);
                return results;
            }
        }

        void Run(string code, string name, Action pushArgs, int nArgs)
        {
            int top = lua.GetTop();
            if (lua.LoadString(code, name) != LuaStatus.OK) ThrowError(top);
            pushArgs();
            if (lua.PCall(nArgs, 0, 0) != LuaStatus.OK) ThrowError(top);
            lua.SetTop(top);
        }

        void ThrowError(int top)
        {
            string message = lua.ToString(-1, false) ?? "lua error";
            lua.SetTop(top);
            throw new LuaException(message);
        }

        static int ErrorHandler(IntPtr L)
        {
            var state = KeraLua.Lua.FromIntPtr(L);
            string message = state.ToString(1, false) ?? "(error object is a " + state.TypeName(1) + " value)";
            state.Traceback(state, message, 1);
            return 1;
        }

        // package.searchers entry: asks each CustomLoader for the module's bytes. It never raises a
        // Lua error itself (that would unwind through managed frames): a load error is handed back
        // as a loader that raises it.
        int Searcher(IntPtr L)
        {
            var state = KeraLua.Lua.FromIntPtr(L);
            string name = state.ToString(1, false);
            foreach (var loader in customLoaders)
            {
                string path = name;
                byte[] bytes;
                try
                {
                    bytes = loader(ref path);
                }
                catch (Exception e)
                {
                    return PushLoadError(state, e.Message);
                }
                if (bytes == null) continue;
                if (state.LoadBuffer(bytes, "@" + path) != LuaStatus.OK)
                    return PushLoadError(state, state.ToString(-1, false));
                state.PushString(path);
                return 2;
            }
            state.PushString("\n\tno such file '" + name + "' in CustomLoaders!");
            return 1;
        }

        static int PushLoadError(KeraLua.Lua state, string message)
        {
            state.LoadString("local _, msg = ... error(msg, 0)", "=loader");
            state.PushString(message);
            return 2;
        }
    }
}
