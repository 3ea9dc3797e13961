using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace game.common.config
{
    /// <summary>
    /// A settings object filled from xml text of the form &lt;root&gt;&lt;field&gt;value&lt;/field&gt;...&lt;/root&gt;:
    /// each element sets the public field of the same name (bools as 0/1 or true/false). Elements
    /// without a field, and fields without an element, are left alone.
    /// </summary>
    public class Config
    {
        public virtual void SetData(string str)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                FieldInfo field = GetType().GetField(node.Name, BindingFlags.Public | BindingFlags.Instance);
                if (field == null)
                {
                    continue;
                }
                string text = node.InnerText.Trim();
                if (field.FieldType == typeof(bool))
                {
                    field.SetValue(this, text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase));
                }
                else if (field.FieldType == typeof(int))
                {
                    field.SetValue(this, text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture));
                }
                else if (field.FieldType == typeof(string))
                {
                    field.SetValue(this, text);
                }
            }
        }
    }
}
