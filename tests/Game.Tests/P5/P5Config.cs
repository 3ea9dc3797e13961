using System;
using System.IO;
using UnityEngine;

namespace Game.Tests.P5
{
    /// <summary>
    /// The shipped config tables copied to a temporary folder, with the tables a test gives replaced,
    /// packed and loaded by the game's own steps (InitData.LoadAllCsv, StaticData.LoadCsvDataFromFile).
    /// </summary>
    sealed class P5Config : IDisposable
    {
        readonly string root;

        public P5Config(params string[] tables)
        {
            root = Path.Combine(Path.GetTempPath(), "p5-" + Guid.NewGuid().ToString("N"));
            string csvPath = Path.Combine(root, "csv");
            string streamingPath = Path.Combine(root, "StreamingAssets");
            Directory.CreateDirectory(csvPath);
            Directory.CreateDirectory(streamingPath);
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "csv"), "*.csv"))
                File.Copy(file, Path.Combine(csvPath, Path.GetFileName(file)));
            for (int i = 0; i + 1 < tables.Length; i += 2)
                File.WriteAllText(Path.Combine(csvPath, tables[i] + ".csv"), tables[i + 1]);
            EngineHost.Reset();
            EngineHost.SetPaths(root, streamingPath, Path.Combine(root, "persistent"), Path.Combine(root, "cache"));
            StaticData.path = csvPath;
            InitData.LoadAllCsv();
            bool loaded = false;
            StaticData.LoadCsvDataFromFile(() => loaded = true, LoadCsv.Init);
            for (int i = 0; i < 30 && !loaded; i++)
                EngineHost.RunFrame();
            if (!loaded) throw new InvalidOperationException("config not loaded");
        }

        public void Dispose()
        {
            EngineHost.Reset();
            Directory.Delete(root, true);
        }
    }
}
