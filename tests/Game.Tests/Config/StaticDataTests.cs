/*
 * Each test gets a private temp directory that holds a copy of the shipped CSVs, and EngineHost
 * and StaticData.path are pointed at that directory. A test can therefore rewrite or corrupt a
 * table without touching the files that other tests read. One test rewrites a CSV, packs all the
 * tables, loads them back through frames and checks the parsed fields. The other test corrupts the
 * packed blob and expects the reader to fail.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Config
{
    // The config tables: CSV text packed by InitData.LoadAllCsv/StaticData.BuildAllCsv, read back
    // by StaticData.LoadCsvDataFromFile through LoadCsv.Init.
    public class StaticDataTests : IDisposable
    {
        readonly string root;
        readonly string csvPath;
        readonly string streamingPath;

        public StaticDataTests()
        {
            // A random name keeps each test's directory apart from any other run's.
            root = Path.Combine(Path.GetTempPath(), "static-data-" + Guid.NewGuid().ToString("N"));
            csvPath = Path.Combine(root, "csv");
            streamingPath = Path.Combine(root, "StreamingAssets");
            Directory.CreateDirectory(csvPath);
            Directory.CreateDirectory(streamingPath);
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "csv"), "*.csv"))
                File.Copy(file, Path.Combine(csvPath, Path.GetFileName(file)));
            // The host is reset before its paths are set, so no paths or state from an earlier
            // test carry over.
            EngineHost.Reset();
            EngineHost.SetPaths(root, streamingPath, Path.Combine(root, "persistent"), Path.Combine(root, "cache"));
            StaticData.path = csvPath;
        }

        public void Dispose()
        {
            // The host is reset before the directory is deleted, so it no longer points at paths
            // that are about to disappear.
            EngineHost.Reset();
            Directory.Delete(root, true);
        }

        [Fact]
        public void PackedTableIsReadBackAndAnswersLookups()
        {
            // Columns in another order than the reader's, with every kind of field.
            File.WriteAllText(Path.Combine(csvPath, "guide_battle.csv"),
                "type,ID,showCircleDelay,none_next,gotoNextGuideDelay,tagChildren,pos3d,intro_sound,beizhu,GameObjectParent,gameObjectNames,anim_param\n" +
                "2,3,1.5,1,0,1;0;1,0.5;-2,11;12,\"note, with comma\",Canvas,a;b,x\n" +
                "5,8,,,,,,,,,,\n");

            // The packed blob is written to the streaming path under StaticData.datName, which the
            // second test reads directly.
            InitData.LoadAllCsv();
            bool loaded = false;
            StaticData.LoadCsvDataFromFile(() => loaded = true, LoadCsv.Init);
            // The load completes through its callback over engine frames; after 30 frames the loop
            // gives up, and Assert.True(loaded) fails if the load has not finished.
            for (int i = 0; i < 30 && !loaded; i++)
                EngineHost.RunFrame();

            Assert.True(loaded);
            GuideBattleObj row = StaticData.GetData<GuideBattleObj>(3);
            Assert.Equal(2, row.type);
            Assert.Equal(1.5f, row.showCircleDelay);
            // In a bool field "1" reads as true and "0" as false, and ';' splits an array field
            // into its items.
            Assert.True(row.none_next);
            Assert.False(row.gotoNextGuideDelay);
            Assert.Equal(new[] { true, false, true }, row.tagChildren);
            Assert.Equal(new[] { 0.5f, -2f }, row.pos3d);
            Assert.Equal(new[] { 11, 12 }, row.intro_sound);
            Assert.Equal("note, with comma", row.beizhu);
            Assert.Equal("Canvas", row.GameObjectParent);
            Assert.Equal(new[] { "a", "b" }, row.gameObjectNames);
            Assert.Equal("x", row.anim_param);
            // intro_text is not a column in this file, yet row 8 reads it as an empty array rather
            // than null.
            Assert.Empty(StaticData.GetData<GuideBattleObj>(8).intro_text);
            Assert.Equal(2, StaticData.GetList<GuideBattleObj>().Count);
            Assert.True(StaticData.IsIDExists<GuideBattleObj>(8));
            Assert.False(StaticData.IsIDExists<GuideBattleObj>(4));
            // An id that is not in the table returns null and does not throw.
            Assert.Null(StaticData.GetData<GuideBattleObj>(4));
        }

        [Fact]
        public void SectionWithWrongCountFailsTheLoad()
        {
            // The last section (XjObj) is left empty, so the blob ends with its count; claim one row.
            File.WriteAllText(Path.Combine(csvPath, "xj.csv"), "");
            InitData.LoadAllCsv();
            byte[] blob = File.ReadAllBytes(Path.Combine(streamingPath, StaticData.datName));
            blob[blob.Length - 4] = 1;

            // The reader tries to read a row that is not there and runs past the end of the blob.
            Assert.Throws<EndOfStreamException>(() => LoadCsv.Init(blob));
        }
    }
}
