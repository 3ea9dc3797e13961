using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Assets.Scripts.game.common.ui;
using UnityEngine;

namespace Assets.Scripts.lib.versionControl
{
    /// <summary>
    /// Hot update of the game's data files. The local version and the files already updated are
    /// kept in VERSION_DAT_NAME in persistentDataPath (no file: the packaged version). For each
    /// newer version the update list (an xml of &lt;file&gt; entries with paths relative to the game's
    /// data) is read, and its files are downloaded into persistentDataPath. FixResourceLoadUrl then
    /// points WWWManager at those copies.
    /// </summary>
    public class VersionControl
    {
        public const string VERSION_DAT_NAME = "version.dat";

        private static VersionControl _Instance;

        private int version;
        private HashSet<string> updatedFiles = new HashSet<string>();

        private Func<int, string> fixUpdateXmlUrl;
        private Func<string, string> fixResourceUrl;
        private Action updateOver;
        private Action<string, int> setText;
        private Action<float> setPercent;
        private Action<string, Action> showWarning;

        public static VersionControl Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new VersionControl();
                }
                return _Instance;
            }
        }

        private static string VersionDatPath
        {
            get { return Application.persistentDataPath + "/" + VERSION_DAT_NAME; }
        }

        /// <summary>
        /// Forgets every update (after the expansion file has put fresh data in place).
        /// </summary>
        public static void ClearVersionDatFile()
        {
            if (File.Exists(VersionDatPath))
            {
                File.Delete(VersionDatPath);
            }
        }

        /// <summary>
        /// Brings the data from the local version up to _remoteVersion (-1: no update), then calls
        /// _updateOver. _packageVersion is the version of the packaged data.
        /// </summary>
        public void Init(int _packageVersion, int _remoteVersion, Func<int, string> _fixUpdateXmlUrl, Func<string, string> _fixResourceUrl,
            Action _updateOver, Action<string, int> _setText, Action<float> _setPercent, Action<string, Action> _showWarning)
        {
            fixUpdateXmlUrl = _fixUpdateXmlUrl;
            fixResourceUrl = _fixResourceUrl;
            updateOver = _updateOver;
            setText = _setText;
            setPercent = _setPercent;
            showWarning = _showWarning;
            ReadVersionDat(_packageVersion);
            if (_remoteVersion <= version)
            {
                updateOver();
                return;
            }
            StartCoroutineManager.Start(Update(_remoteVersion));
        }

        /// <summary>
        /// The url of the updated copy of a data file; false when the packaged file is current.
        /// </summary>
        public bool FixResourceLoadUrl(ref string _path)
        {
            if (!updatedFiles.Contains(_path))
            {
                return false;
            }
            _path = "file://" + Application.persistentDataPath + "/" + _path;
            return true;
        }

        private void ReadVersionDat(int _packageVersion)
        {
            version = _packageVersion;
            updatedFiles.Clear();
            if (!File.Exists(VersionDatPath))
            {
                return;
            }
            using (BinaryReader br = new BinaryReader(File.OpenRead(VersionDatPath)))
            {
                version = br.ReadInt32();
                int num = br.ReadInt32();
                for (int i = 0; i < num; i++)
                {
                    updatedFiles.Add(br.ReadString());
                }
            }
        }

        private void WriteVersionDat()
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create(VersionDatPath)))
            {
                bw.Write(version);
                bw.Write(updatedFiles.Count);
                foreach (string file in updatedFiles)
                {
                    bw.Write(file);
                }
            }
        }

        private IEnumerator Update(int _remoteVersion)
        {
            while (version < _remoteVersion)
            {
                int nextVersion = version + 1;
                WWW xml = new WWW(fixUpdateXmlUrl(nextVersion));
                yield return xml;
                if (xml.error != null)
                {
                    Fail(_remoteVersion);
                    yield break;
                }
                List<string> files = new List<string>();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml.text);
                foreach (XmlNode node in doc.GetElementsByTagName("file"))
                {
                    files.Add(node.InnerText.Trim());
                }
                for (int i = 0; i < files.Count; i++)
                {
                    setText("更新資源中 (" + nextVersion + ")", (i * 100) / files.Count);
                    setPercent((float)i / files.Count);
                    WWW file = new WWW(fixResourceUrl(files[i]));
                    yield return file;
                    if (file.error != null)
                    {
                        Fail(_remoteVersion);
                        yield break;
                    }
                    string path = Application.persistentDataPath + "/" + files[i];
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, file.bytes);
                    updatedFiles.Add(files[i]);
                }
                version = nextVersion;
                WriteVersionDat();
            }
            setPercent(1);
            updateOver();
        }

        private void Fail(int _remoteVersion)
        {
            // The warning's confirm tries again from the version reached so far.
            showWarning("連接伺服器失敗，請檢查網路", delegate ()
            {
                StartCoroutineManager.Start(Update(_remoteVersion));
            });
        }
    }
}
