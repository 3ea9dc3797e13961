/*
 * Defines the record that maps an asset to its bundle and dependency bundles, plus the binary
 * format for the whole table. The layout is an int32 entry count, then for each entry: the asset
 * name string, the bundle string, an int32 dependency count and that many dependency strings. The
 * two SetData overloads write this layout, one from parallel lists and one from a dictionary, and
 * GetData reads it back into a dictionary keyed by asset name.
 */
using System.Collections.Generic;
using System.IO;
namespace Assets.Scripts.lib.assetManager
{
    public class AssetManagerData
    {
        public string[] assetBundleDep;
        public string assetBundle;
    }

    public class AssetManagerDataFactory
    {
        /// <summary>
        /// _assetNames and _assetBundleNames are read as parallel lists by index. _result must
        /// contain every asset name, or the indexer throws. Example: names ["a"], bundles ["b1"],
        /// result {"a": ["d1","d2"]} writes 1, "a", "b1", 2, "d1", "d2".
        /// </summary>
        public static void SetData(BinaryWriter _bw, List<string> _assetNames, List<string> _assetBundleNames, Dictionary<string, List<string>> _result)
        {
            _bw.Write(_assetNames.Count);
            for (int i = 0; i < _assetNames.Count; i++)
            {
                _bw.Write(_assetNames[i]);
                _bw.Write(_assetBundleNames[i]);
                List<string> arr = _result[_assetNames[i]];
                _bw.Write(arr.Count);
                for (int j = 0; j < arr.Count; j++)
                {
                    _bw.Write(arr[j]);
                }
            }
        }
        public static void SetData(BinaryWriter _bw, Dictionary<string, AssetManagerData> _dataDic)
        {
            _bw.Write(_dataDic.Count);
            Dictionary<string, AssetManagerData>.Enumerator e = _dataDic.GetEnumerator();
            while (e.MoveNext())
            {
                _bw.Write(e.Current.Key);
                AssetManagerData data = e.Current.Value;
                _bw.Write(data.assetBundle);
                // A null dependency array is written as a count of 0. GetData leaves
                // assetBundleDep null for a count of 0, so both null and empty arrays read back as
                // null.
                if (data.assetBundleDep != null)
                {
                    _bw.Write(data.assetBundleDep.Length);
                    for (int i = 0; i < data.assetBundleDep.Length; i++)
                    {
                        _bw.Write(data.assetBundleDep[i]);
                    }
                }
                else
                {
                    _bw.Write(0);
                }
            }
        }
        public static Dictionary<string, AssetManagerData> GetData(byte[] _bytes)
        {

            Dictionary<string, AssetManagerData> dic = new Dictionary<string, AssetManagerData>();

            MemoryStream ms = new MemoryStream(_bytes);
            BinaryReader br = new BinaryReader(ms);

            // The reads must mirror the writer's order exactly. ReadString matches the
            // length-prefixed strings that BinaryWriter.Write(string) produces.
            int itemNum = br.ReadInt32();
            for (int i = 0; i < itemNum; i++)
            {
                string name = br.ReadString();
                AssetManagerData data = new AssetManagerData();
                data.assetBundle = br.ReadString();
                int depNum = br.ReadInt32();
                if (depNum > 0)
                {
                    data.assetBundleDep = new string[depNum];
                    for (int j = 0; j < depNum; j++)
                    {
                        data.assetBundleDep[j] = br.ReadString();
                    }
                }
                // A repeated asset name makes Dictionary.Add throw ArgumentException.
                dic.Add(name, data);
            }
            br.Close();
            ms.Close();
            ms.Dispose();
            return dic;
        }
    }
}
