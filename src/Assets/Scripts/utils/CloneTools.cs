using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Assets.Scripts.utils
{
    /// <summary>
    /// Three deep-copy strategies, each with its own requirements on the copied type.
    /// </summary>
    public class CloneTools
    {
        /// <summary>
        /// 通过反射进行深复制
        /// </summary>
        /// <typeparam name="T">复制的对象类型</typeparam>
        /// <param name="obj">需要复制的对象实例</param>
        /// <returns></returns>
        public static T DeepCopyByReflection<T>(T obj)
        {
            //如果是字符串或值类型则直接返回
            if (obj == null || obj is string || obj.GetType().IsValueType)
                return obj;
            // The type needs a parameterless constructor; a field whose copy throws (an array, or a
            // type without one) fails the whole copy.
            object retval = Activator.CreateInstance(obj.GetType());
            // Instance fields only; static fields stay shared.
            FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (FieldInfo field in fields)
            {
                try
                {
                    field.SetValue(retval, DeepCopyByReflection(field.GetValue(obj)));
                }
                catch
                {
                    throw;
                } //至此体现克隆和赋值的不同
            }
            return (T)retval;
        }

        /// <summary>
        /// 用XML序列化方法实现Clone
        /// </summary>
        public static T DeepCopyByXmlSerialize<T>(T obj)
        {
            object retval;
            using (var ms = new MemoryStream())
            {
                // Built from T rather than the runtime type, so only the public read/write members
                // T declares survive the copy.
                var xml = new XmlSerializer(typeof(T));
                xml.Serialize(ms, obj);
                // Rewind the stream so deserialization reads from the start.
                ms.Seek(0, SeekOrigin.Begin);
                retval = xml.Deserialize(ms);
                ms.Close();
            }
            return (T)retval;
        }

        /// <summary>
        /// 序列化方式进行深复制
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T DeepCopyByBinarySeralize<T>(T obj)
        {
            object retval;
            using (var ms = new MemoryStream())
            {
                // Every object in the graph must be marked serializable or Serialize throws.
                var bf = new BinaryFormatter();
                bf.Serialize(ms, obj);

                ms.Seek(0, SeekOrigin.Begin);
                retval = bf.Deserialize(ms);
                ms.Close();
            }
            return (T)retval;
        }
    }

}
