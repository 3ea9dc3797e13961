/*
 * Renders any object as readable text by reflection, recursing through key-value pairs,
 * collections and the instance fields of class objects. One version writes to a TextWriter and
 * leaves trailing commas; the other fills a StringBuilder and removes them. object_to_string, used
 * by LogWriter, reuses one static builder. Null prints as "null", strings print raw without
 * quotes, and other value types use ToString.
 */
using System;
using System.Text;

#region Dump object
namespace object_dump
{
    public class dumper
    {
        /// <summary>
        /// This version keeps the trailing comma after every item and field and uses a " :{"
        /// header, so a list of 1 and 2 prints as "[1,2,]".
        /// </summary>
        public static void to_string(object o, System.IO.TextWriter b, int indent = 0)
        {
            if (o == null)
            {
                b.Write("null");
                return;
            }
            if (o is string)
            {
                b.Write(o);
                return;
            }
            System.Type type = o.GetType();
            if (type.IsGenericType)
            {
                System.Type gt = type.GetGenericTypeDefinition();
                // KeyValuePair is a struct, so it must be caught before the IsValueType branch,
                // which would otherwise print it through its own ToString.
                if (gt == typeof(System.Collections.Generic.KeyValuePair<,>))
                {
                    object key = type.GetProperty("Key").GetValue(o, null);
                    // A null key drops the "key=" part, and a null value prints nothing.
                    if (key != null) { to_string(key, b); b.Write("="); }
					object value  = type.GetProperty("Value").GetValue(o,null);
                    if ( value != null )
                        to_string(value, b);
                    return;
                }
            }
            if ( type.IsValueType )
            {
                b.Write(o.ToString());
                return;
            }
            // A Dictionary is an ICollection whose items come out as KeyValuePair, so it prints as
            // [k=v,...].
            if ( o is System.Collections.ICollection)
            {
                b.Write("[");
                int count = 0;
                foreach ( var item in o as System.Collections.ICollection)
                {
                    to_string(item, b, indent + 1);
                    b.Write(',');
                    count++;
                }
                b.Write(']');
                return;
            }
			if (type.IsClass)
			{
				b.Write(type.Name);
				b.Write(" :{");

                int count = 0;
                // GetFields returns instance fields of the runtime type, but not private fields
                // declared in base classes, and properties are ignored.
                var fields = type.GetFields(System.Reflection.BindingFlags.Instance |
                                              System.Reflection.BindingFlags.NonPublic |
                                              System.Reflection.BindingFlags.Public);

				foreach ( var fi in fields)
				{
                    // Fields named "extensionObject" are left out of the dump.
                    if (fi.Name == "extensionObject") continue;
					b.Write(fi.Name);
					b.Write('=');
					to_string(fi.GetValue(o), b);
					b.Write(',');

					count++;
				}

				b.Write("}");
			}
        }

        public static void to_string(object o, System.Text.StringBuilder b)
        {
            if (o == null)
            {
                b.Append("null");
                return;
            }
            if (o is string)
            {
                b.Append(o);
                return;
            }
            System.Type type = o.GetType();
            if (type.IsGenericType)
            {
                System.Type gt = type.GetGenericTypeDefinition();
                if (gt == typeof(System.Collections.Generic.KeyValuePair<,>))
                {
                    object key = type.GetProperty("Key").GetValue(o, null);
                    if (key != null) { to_string(key, b); b.Append("="); }
                    object value = type.GetProperty("Value").GetValue(o, null);
                    if ( value != null )
                        to_string(value, b);
                    return;
                }
            }
            if ( type.IsValueType )
            {
                b.Append(o.ToString());
                return;
            }
            if ( o is System.Collections.ICollection)
            {
                b.Append('[');
                int count = 0;
                foreach ( var item in o as System.Collections.ICollection)
                {
                    to_string(item, b);
                    b.Append(',');
                    count++;
                }

                // Removes the trailing comma only when at least one item was written, so an empty
                // collection prints "[]" and a list of "a" and "b" prints "[a,b]".
                if ( count > 0)
                    b.Remove(b.Length-1,1);
                b.Append(']');
                return;
            }
            if ( type.IsClass )
            {
                b.Append(type.Name);
                b.Append(" {");
                int count = 0;

                var fields = type.GetFields(System.Reflection.BindingFlags.Instance |
                                              System.Reflection.BindingFlags.NonPublic |
                                              System.Reflection.BindingFlags.Public);

                foreach ( var fi in fields)
                {
                    if (fi.Name == "extensionObject") continue;
                    b.Append(fi.Name);
                    b.Append('=');
                    to_string(fi.GetValue(o), b);
                    b.Append(',');

                    count++;
                }

                if ( count > 0)
                    b.Remove(b.Length - 1, 1);

                b.Append('}');
            }
		}

        /// <summary>
        /// One builder is shared by every call; it is cleared at the start of each call, and
        /// ToString hands back a new string, so earlier results are not changed.
        /// </summary>
        static System.Text.StringBuilder b = new System.Text.StringBuilder();
        public static string object_to_string(object o)
        {
            b.Remove(0,b.Length);
            to_string(o, b);

            return b.ToString();
        }
    }
}
#endregion
