// Stand-in for xLua's ObjectTranslator: moves values between C# and one Lua state (KeraLua, Lua 5.4).
// Numbers, strings, booleans and byte[] become Lua values; other C# objects become userdata whose fields,
// properties and methods Lua reaches by reflection; Lua functions become typed C# delegates through the
// project's generated XLua.DelegateBridge; Lua tables become LuaTable or fill a C# object's fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;

namespace XLua
{
    public class ObjectTranslator
    {
        const string MetaName = "xlua.csobject";
        /// <summary>
        /// Lua reaches only public instance members here; xLua also exposes static members and
        /// types through its CS table.
        /// </summary>
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

        readonly LuaEnv luaEnv;
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        int nextId = 1;
        readonly KeraLua.LuaFunction getFunction, setFunction, callFunction, toStringFunction, gcFunction;
        static Type bridgeType;

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            luaEnv = luaenv;
            getFunction = GetMember;
            setFunction = SetMember;
            callFunction = CallMethod;
            toStringFunction = ToStringMeta;
            gcFunction = Collect;

            var lua = LuaDLL.Lua.State(L);
            int top = lua.GetTop();
            lua.NewMetaTable(MetaName);
            int mt = lua.GetTop();
            // The metamethods are thin Lua functions over C# functions that answer (status, value):
            // Lua raises the errors, so no Lua error unwinds through managed frames.
            lua.LoadString(@"
local mt, get, set, call, tostr, gc = ...
local function check(ok, ...)
  if not ok then error((...), 2) end
  return ...
end
mt.__index = function(o, k)
  local status, v = get(o, k)
  if status == 1 then return function(self, ...) return check(call(self, k, ...)) end end
  if status == 2 then error(v, 2) end
  return v
end
mt.__newindex = function(o, k, v) check(set(o, k, v)) end
mt.__call = function(o, ...) return check(call(o, 'Invoke', ...)) end
mt.__tostring = tostr
mt.__gc = gc
", "=xlua_object");
            lua.PushCopy(mt);
            lua.PushCFunction(getFunction);
            lua.PushCFunction(setFunction);
            lua.PushCFunction(callFunction);
            lua.PushCFunction(toStringFunction);
            lua.PushCFunction(gcFunction);
            if (lua.PCall(6, 0, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(message);
            }
            lua.SetTop(top);
        }

        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        public void PushAny(IntPtr L, object o)
        {
            var lua = LuaDLL.Lua.State(L);
            switch (o)
            {
                case null: lua.PushNil(); return;
                case bool b: lua.PushBoolean(b); return;
                case string s: lua.PushString(s); return;
                case byte[] bytes: lua.PushBuffer(bytes); return;
                case IntPtr p: lua.PushLightUserData(p); return;
                case float f: lua.PushNumber(f); return;
                case double d: lua.PushNumber(d); return;
                case decimal m: lua.PushNumber((double)m); return;
                case ulong ul: lua.PushInteger(unchecked((long)ul)); return;
                case char c: lua.PushInteger(c); return;
                case LuaBase luaBase: lua.RawGetInteger(LuaRegistry.Index, luaBase.Reference); return;
                case Delegate del when del.Target is DelegateBridgeBase bridge:
                    lua.RawGetInteger(LuaRegistry.Index, bridge.Reference); return;
            }
            // xLua pushes an enum as userdata of its enum type; this stub pushes it as its integer
            // value.
            if (o is Enum || o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long)
            {
                lua.PushInteger(Convert.ToInt64(o));
                return;
            }
            // xLua keeps a reverse map so that pushing the same object again gives the same
            // userdata; here every push makes a new userdata with a new id, so two pushes of one
            // object are different Lua values that don't compare equal.
            int id = nextId++;
            objects[id] = o;
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), id);
            lua.SetMetaTable(MetaName);
        }

        /// <summary>The value at index converted to type; null when it doesn't convert.</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            object value;
            return TryGet(LuaDLL.Lua.State(L), index, type, out value) ? value : null;
        }

        public void Get<T>(IntPtr L, int index, out T value)
        {
            object o;
            value = TryGet(LuaDLL.Lua.State(L), index, typeof(T), out o) && o != null ? (T)o : default(T);
        }

        bool TryGet(KeraLua.Lua lua, int index, Type type, out object value)
        {
            value = null;
            index = lua.AbsIndex(index);
            Type nullable = Nullable.GetUnderlyingType(type);
            if (nullable != null) type = nullable;
            switch (lua.Type(index))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return !type.IsValueType || nullable != null;
                case LuaType.Boolean:
                    value = lua.ToBoolean(index);
                    return type == typeof(bool) || type == typeof(object);
                case LuaType.Number:
                    return TryNumber(lua, index, type, out value);
                case LuaType.String:
                    if (type == typeof(byte[])) { value = lua.ToBuffer(index, false); return true; }
                    if (type == typeof(string) || type == typeof(object)) { value = lua.ToString(index, false); return true; }
                    return false;
                case LuaType.LightUserData:
                    value = lua.ToUserData(index);
                    return type == typeof(IntPtr) || type == typeof(object);
                case LuaType.UserData:
                    value = ToObject(lua, index);
                    return value != null && type.IsInstanceOfType(value);
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(type)) return TryDelegate(lua, index, type, out value);
                    if (!type.IsAssignableFrom(typeof(LuaFunction))) return false;
                    value = new LuaFunction(Reference(lua, index), luaEnv);
                    return true;
                case LuaType.Table:
                    if (type.IsAssignableFrom(typeof(LuaTable)))
                    {
                        value = new LuaTable(Reference(lua, index), luaEnv);
                        return true;
                    }
                    return TryFill(lua, index, type, out value);
            }
            return false;
        }

        static bool TryNumber(KeraLua.Lua lua, int index, Type type, out object value)
        {
            bool isInteger = lua.IsInteger(index);
            object number = isInteger ? (object)lua.ToInteger(index) : lua.ToNumber(index);
            value = number;
            if (type == typeof(object)) return true;
            if (type == typeof(string)) { value = lua.ToString(index, false); return true; }
            if (type.IsEnum)
            {
                value = Enum.ToObject(type, LuaDLL.Lua.ToInteger(lua, index));
                return true;
            }
            if (!type.IsPrimitive && type != typeof(decimal) || type == typeof(bool) || type == typeof(IntPtr) || type == typeof(UIntPtr))
                return false;
            try
            {
                if (type == typeof(char)) value = (char)LuaDLL.Lua.ToInteger(lua, index);
                else if (type == typeof(ulong)) value = unchecked((ulong)LuaDLL.Lua.ToInteger(lua, index));
                else if (!isInteger && type != typeof(float) && type != typeof(double) && type != typeof(decimal))
                    value = Convert.ChangeType(Math.Truncate((double)number), type);
                else value = Convert.ChangeType(number, type);
                return true;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        bool TryDelegate(KeraLua.Lua lua, int index, Type type, out object value)
        {
            value = null;
            Type bridge = FindBridgeType();
            if (bridge == null) return false;
            // xLua reuses one bridge per Lua function; here each conversion takes a new registry
            // reference and creates a new bridge instance.
            int reference = Reference(lua, index);
            var instance = (DelegateBridgeBase)Activator.CreateInstance(bridge, reference, luaEnv);
            value = instance.GetDelegateByType(type);
            if (value != null) return true;
            lua.Unref(LuaRegistry.Index, reference);
            return false;
        }

        // A table read as a C# object: each public field or writable property takes the table field of its name.
        bool TryFill(KeraLua.Lua lua, int index, Type type, out object value)
        {
            value = null;
            // xLua also maps a table to an interface, an array, a List or a Dictionary; here
            // abstract types, interfaces and classes without a parameterless constructor don't
            // convert.
            if (type.IsAbstract || type.IsInterface || (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null))
                return false;
            value = Activator.CreateInstance(type);
            foreach (var field in type.GetFields(Members))
            {
                object v;
                lua.GetField(index, field.Name);
                if (lua.Type(-1) != LuaType.Nil && TryGet(lua, -1, field.FieldType, out v)) field.SetValue(value, v);
                lua.Pop(1);
            }
            foreach (var property in type.GetProperties(Members))
            {
                if (!property.CanWrite || property.GetIndexParameters().Length != 0) continue;
                object v;
                lua.GetField(index, property.Name);
                if (lua.Type(-1) != LuaType.Nil && TryGet(lua, -1, property.PropertyType, out v)) property.SetValue(value, v);
                lua.Pop(1);
            }
            return true;
        }

        static int Reference(KeraLua.Lua lua, int index)
        {
            lua.PushCopy(index);
            return lua.Ref(LuaRegistry.Index);
        }

        static Type FindBridgeType()
        {
            if (bridgeType != null) return bridgeType;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = assembly.GetType("XLua.DelegateBridge");
                if (t != null && typeof(DelegateBridgeBase).IsAssignableFrom(t)) return bridgeType = t;
            }
            return null;
        }

        object ToObject(KeraLua.Lua lua, int index)
        {
            IntPtr block = lua.TestUserData(index, MetaName);
            if (block == IntPtr.Zero) return null;
            object o;
            return objects.TryGetValue(Marshal.ReadInt32(block), out o) ? o : null;
        }

        // get(o, k) -> 0, value | 1 (a method of that name) | 2, message
        int GetMember(IntPtr L)
        {
            var lua = LuaDLL.Lua.State(L);
            object o = ToObject(lua, 1);
            string name = lua.ToString(2, false);
            if (o == null || name == null) return Answer(lua, 2, "not a C# object or key");
            Type type = o.GetType();
            try
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null) { lua.PushInteger(0); PushAny(L, field.GetValue(o)); return 2; }
                PropertyInfo property = type.GetProperty(name, Members);
                if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    lua.PushInteger(0); PushAny(L, property.GetValue(o)); return 2;
                }
            }
            catch (Exception e)
            {
                return Answer(lua, 2, Message(e));
            }
            foreach (var method in type.GetMethods(Members))
                if (method.Name == name) { lua.PushInteger(1); return 1; }
            lua.PushInteger(0);
            lua.PushNil();
            return 2;
        }

        // set(o, k, v) -> true | false, message
        int SetMember(IntPtr L)
        {
            var lua = LuaDLL.Lua.State(L);
            object o = ToObject(lua, 1);
            string name = lua.ToString(2, false);
            if (o == null || name == null) return Fail(lua, "not a C# object or key");
            Type type = o.GetType();
            FieldInfo field = type.GetField(name, Members);
            PropertyInfo property = field == null ? type.GetProperty(name, Members) : null;
            Type memberType = field != null ? field.FieldType : property != null && property.CanWrite ? property.PropertyType : null;
            if (memberType == null) return Fail(lua, "no writable member '" + name + "' on " + type.FullName);
            object value;
            if (!TryGet(lua, 3, memberType, out value)) return Fail(lua, "can't convert the value for '" + name + "' to " + memberType.FullName);
            try
            {
                if (field != null) field.SetValue(o, value);
                else property.SetValue(o, value);
            }
            catch (Exception e)
            {
                return Fail(lua, Message(e));
            }
            lua.PushBoolean(true);
            return 1;
        }

        // call(o, name, args...) -> true, results... | false, message
        int CallMethod(IntPtr L)
        {
            var lua = LuaDLL.Lua.State(L);
            object o = ToObject(lua, 1);
            string name = lua.ToString(2, false);
            if (o == null || name == null) return Fail(lua, "not a C# object or method name");
            int argCount = lua.GetTop() - 2;
            foreach (var method in o.GetType().GetMethods(Members))
            {
                if (method.Name != name) continue;
                ParameterInfo[] parameters = method.GetParameters();
                // xLua also matches optional and params parameters and hands back out and ref
                // values as extra results; here a method needs exactly argCount parameters, and
                // any by-ref parameter makes it not match.
                if (parameters.Length != argCount) continue;
                var args = new object[argCount];
                bool fits = true;
                for (int i = 0; i < argCount && fits; i++)
                    fits = !parameters[i].ParameterType.IsByRef && TryGet(lua, i + 3, parameters[i].ParameterType, out args[i]);
                if (!fits) continue;
                object result;
                try
                {
                    result = method.Invoke(o, args);
                }
                catch (Exception e)
                {
                    return Fail(lua, Message(e));
                }
                lua.PushBoolean(true);
                if (method.ReturnType == typeof(void)) return 1;
                PushAny(L, result);
                return 2;
            }
            return Fail(lua, "no method " + o.GetType().FullName + "." + name + " takes these " + argCount + " arguments");
        }

        int ToStringMeta(IntPtr L)
        {
            var lua = LuaDLL.Lua.State(L);
            object o = ToObject(lua, 1);
            lua.PushString(o == null ? "null" : o.ToString());
            return 1;
        }

        int Collect(IntPtr L)
        {
            var lua = LuaDLL.Lua.State(L);
            IntPtr block = lua.TestUserData(1, MetaName);
            if (block != IntPtr.Zero) objects.Remove(Marshal.ReadInt32(block));
            return 0;
        }

        static int Answer(KeraLua.Lua lua, int status, string message)
        {
            lua.PushInteger(status);
            lua.PushString(message);
            return 2;
        }

        static int Fail(KeraLua.Lua lua, string message)
        {
            lua.PushBoolean(false);
            lua.PushString(message);
            return 2;
        }

        static string Message(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return e.GetType().Name + ": " + e.Message;
        }
    }
}
