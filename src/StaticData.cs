using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Assets.Scripts.lib.wwwManager;
using UnityEngine;

/// <summary>
/// The config tables. At run time they come from one packed blob (datName), read by
/// LoadCsvDataFromFile through LoadCsv.Init. The blob is made by the table build step:
/// InitData.LoadAllCsv registers every table with Load&lt;T&gt;(name), which reads the CSV text table
/// path/name.csv, and BuildAllCsv packs them in LoadCsv's order.
///
/// CSV text layout: the first line names the columns (the row class's field names, ID among
/// them, in any order; a missing column keeps its default); each further line is one row. Cells
/// are separated by ',' and may be quoted with '"' ("" inside quotes is one quote). An array cell
/// holds its elements separated by ';'. An empty cell is 0, false, an empty string or an empty
/// array. An empty file is an empty table.
/// </summary>
public static class StaticData
{
    /// <summary>
    /// File name of the packed blob, under StreamingAssets (or the updated copy WWWManager finds).
    /// </summary>
    public const string datName = "csv.dat";

    /// <summary>
    /// Folder of the CSV text tables (and text.csv). Set from table_path in local.xml.
    /// </summary>
    public static string path;

    private static Dictionary<Type, IDictionary> dic = new Dictionary<Type, IDictionary>();
    private static Dictionary<Type, IList> listDic = new Dictionary<Type, IList>();

    /// <summary>
    /// Tables registered by Load, waiting for BuildAllCsv.
    /// </summary>
    private static List<CsvTable> csvTables = new List<CsvTable>();

    private class CsvTable
    {
        public Type type;
        public string name;
        public FieldInfo[] columns;
        public List<CsvBase> rows;
    }

    /// <summary>
    /// The row with this ID, or null when the table has none.
    /// </summary>
    public static T GetData<T>(int id)
    {
        T data;
        GetDic<T>().TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// All rows of the table. The same list is returned until the tables are loaded again.
    /// </summary>
    public static List<T> GetList<T>()
    {
        IList list;
        if (!listDic.TryGetValue(typeof(T), out list))
        {
            list = new List<T>(GetDic<T>().Values);
            listDic.Add(typeof(T), list);
        }
        return (List<T>)list;
    }

    public static Dictionary<int, T> GetDic<T>()
    {
        return (Dictionary<int, T>)dic[typeof(T)];
    }

    public static bool IsIDExists<T>(int id)
    {
        return GetDic<T>().ContainsKey(id);
    }

    /// <summary>
    /// Reads the packed blob, hands it to _init (LoadCsv.Init), builds every row once all tables
    /// are in (after emptying StaticConfig, which the rows' Build fills), then calls _callBack.
    /// </summary>
    public static void LoadCsvDataFromFile(Action _callBack, Func<byte[], Dictionary<Type, IDictionary>> _init)
    {
        Action<WWW> loadOKCallBack = delegate(WWW obj)
        {
            dic = _init(obj.bytes);
            listDic = new Dictionary<Type, IList>();
            // The Build overrides refill StaticConfig's lookups, so they are emptied first.
            StaticConfig.Init();
            foreach (IDictionary table in dic.Values)
            {
                foreach (CsvBase row in table.Values)
                {
                    row.Build();
                }
            }
            _callBack();
        };
        WWWManager.Instance.Load(datName, loadOKCallBack);
    }

    /// <summary>
    /// Reads the CSV text table path/_name.csv into rows of T and registers it for BuildAllCsv.
    /// </summary>
    public static void Load<T>(string _name) where T : CsvBase, new()
    {
        CsvTable table = new CsvTable();
        table.type = typeof(T);
        table.name = _name;
        table.columns = new FieldInfo[0];
        table.rows = new List<CsvBase>();

        string[] lines = File.ReadAllLines(path + "/" + _name + ".csv", Encoding.UTF8);
        int first = 0;
        while (first < lines.Length && lines[first].Trim().Length == 0)
        {
            first++;
        }
        if (first < lines.Length)
        {
            List<string> header = SplitCsvLine(lines[first]);
            table.columns = new FieldInfo[header.Count];
            for (int i = 0; i < header.Count; i++)
            {
                FieldInfo field = typeof(T).GetField(header[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
                if (field == null || GetTypeOrder(field.FieldType) < 0)
                {
                    throw new InvalidDataException(_name + ".csv: no column " + header[i] + " in " + typeof(T).Name);
                }
                table.columns[i] = field;
            }
            for (int l = first + 1; l < lines.Length; l++)
            {
                if (lines[l].Trim().Length == 0)
                {
                    continue;
                }
                List<string> cells = SplitCsvLine(lines[l]);
                T row = new T();
                for (int i = 0; i < table.columns.Length; i++)
                {
                    string cell = i < cells.Count ? cells[i] : string.Empty;
                    table.columns[i].SetValue(row, ParseCell(table.columns[i].FieldType, cell));
                }
                table.rows.Add(row);
            }
        }
        csvTables.Add(table);
    }

    /// <summary>
    /// Packs the tables registered by Load into StreamingAssets/datName. Tables go in LoadCsv's
    /// order (row class names, case ignored); each is an Int32 row count and its rows. A row holds
    /// every public field of its class of those kinds (a column the CSV lacks keeps its default),
    /// in its *_c.Init reader's order: booleans, boolean lists, ints, int lists, floats, float
    /// lists, strings, string lists, each group by field name ('_' before digits and letters, case
    /// ignored); a list is an Int32 count and its elements.
    /// </summary>
    public static void BuildAllCsv()
    {
        List<CsvTable> tables = new List<CsvTable>(csvTables);
        tables.Sort((a, b) => string.CompareOrdinal(SortKey(a.type.Name), SortKey(b.type.Name)));

        using (FileStream stream = new FileStream(Application.streamingAssetsPath + "/" + datName, FileMode.Create, FileAccess.Write))
        using (BinaryWriter bw = new BinaryWriter(stream))
        {
            foreach (CsvTable table in tables)
            {
                List<FieldInfo> columns = new List<FieldInfo>();
                foreach (FieldInfo field in table.type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (GetTypeOrder(field.FieldType) >= 0)
                    {
                        columns.Add(field);
                    }
                }
                columns.Sort(CompareColumns);
                bw.Write(table.rows.Count);
                foreach (CsvBase row in table.rows)
                {
                    foreach (FieldInfo column in columns)
                    {
                        WriteValue(bw, column.FieldType, column.GetValue(row));
                    }
                }
            }
        }
        csvTables.Clear();
    }

    private static string SortKey(string _name)
    {
        return _name.ToLowerInvariant().Replace('_', ' ');
    }

    private static int CompareColumns(FieldInfo a, FieldInfo b)
    {
        int order = GetTypeOrder(a.FieldType) - GetTypeOrder(b.FieldType);
        return order != 0 ? order : string.CompareOrdinal(SortKey(a.Name), SortKey(b.Name));
    }

    /// <summary>
    /// Group of a column type in the row layout, or -1 for a type the blob cannot hold.
    /// </summary>
    private static int GetTypeOrder(Type _type)
    {
        Type[] order = { typeof(bool), typeof(bool[]), typeof(int), typeof(int[]), typeof(float), typeof(float[]), typeof(string), typeof(string[]) };
        return Array.IndexOf(order, _type);
    }

    private static object ParseCell(Type _type, string _cell)
    {
        if (_type.IsArray)
        {
            Type elementType = _type.GetElementType();
            string[] items = _cell.Length == 0 ? new string[0] : _cell.Split(';');
            Array array = Array.CreateInstance(elementType, items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                array.SetValue(ParseCell(elementType, items[i]), i);
            }
            return array;
        }
        if (_type == typeof(string))
        {
            return _cell;
        }
        string text = _cell.Trim();
        if (_type == typeof(bool))
        {
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }
        if (_type == typeof(float))
        {
            return text.Length == 0 ? 0f : float.Parse(text, CultureInfo.InvariantCulture);
        }
        return text.Length == 0 ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void WriteValue(BinaryWriter _bw, Type _type, object _value)
    {
        if (_type.IsArray)
        {
            Array array = (Array)_value ?? Array.CreateInstance(_type.GetElementType(), 0);
            _bw.Write(array.Length);
            foreach (object item in array)
            {
                WriteValue(_bw, _type.GetElementType(), item);
            }
        }
        else if (_type == typeof(bool))
        {
            _bw.Write((bool)_value);
        }
        else if (_type == typeof(int))
        {
            _bw.Write((int)_value);
        }
        else if (_type == typeof(float))
        {
            _bw.Write((float)_value);
        }
        else
        {
            _bw.Write((string)_value ?? string.Empty);
        }
    }

    private static List<string> SplitCsvLine(string _line)
    {
        List<string> cells = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < _line.Length; i++)
        {
            char c = _line[i];
            if (quoted)
            {
                if (c == '"' && i + 1 < _line.Length && _line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    cell.Append(c);
                }
            }
            else if (c == '"')
            {
                quoted = true;
            }
            else if (c == ',')
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
            }
            else
            {
                cell.Append(c);
            }
        }
        cells.Add(cell.ToString());
        return cells;
    }
}
