/*
 * Checks that the prefab factory counts each copy it hands out through a callback as a use of the
 * loaded prefab, and that Dispose drops a prefab only once no copy is left. MakeData writes a
 * temporary data folder with an asset index and one bundle file, points the engine host at it and
 * runs frames until AssetManager reports ready. The test then asks for copies, runs frames until
 * both callbacks arrive, and reads useNum on the factory's dic entry before and after the copies
 * are destroyed.
 */
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.lib.assetManager;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using Xunit;

namespace Game.Tests.Framework
{
    [Collection("Engine")]
    public class GameObjectFactoryTests
    {
        /// <summary>
        /// The same path names the asset in the index and keys the factory's dic entry that the
        /// asserts read.
        /// </summary>
        const string PrefabPath = "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab";

        /// <summary>
        /// A data folder with the asset index (written by the game's own writer) naming one bundle,
        /// and that bundle's file.
        /// </summary>
        static void MakeData()
        {
            // Each call gets its own folder, named with a new GUID, so no two runs share files.
            string dir = Path.Combine(Path.GetTempPath(), "fw-gof-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "assetbundle"));
            // The bundle file holds zero bytes and carries the one bundle name the index lists.
            File.WriteAllBytes(Path.Combine(dir, "assetbundle", "packerforui"), new byte[0]);
            using (var bw = new BinaryWriter(File.Create(Path.Combine(dir, AssetManager.DATA_NAME))))
            {
                var names = new List<string> { PrefabPath };
                var bundles = new List<string> { "packerforui" };
                var deps = new Dictionary<string, List<string>> { { PrefabPath, new List<string>() } };
                // The game's own writer builds the index from one asset name, one bundle name and
                // an empty dependency list for that asset.
                AssetManagerDataFactory.SetData(bw, names, bundles, deps);
            }
            EngineHost.Reset();
            EngineHost.SetPaths(dir, dir, Path.Combine(dir, "persistent"), Path.Combine(dir, "cache"));
            bool ready = false;
            // Init finishes through its callback, so frames are run for up to 10 attempts and the
            // test fails if it never called back.
            AssetManager.Instance.Init(() => ready = true);
            for (int i = 0; i < 10 && !ready; i++)
            {
                EngineHost.RunFrame();
            }
            Assert.True(ready);
        }

        [Fact]
        public void CopiesCountAsUsesAndDisposeFreesOnlyUnusedPrefabs()
        {
            MakeData();
            GameObjectFactory factory = GameObjectFactory.Instance;
            factory.Dispose(true);
            var copies = new List<GameObject>();
            // Both requests are made before any frame runs, and each callback receives its own
            // copy.
            factory.GetGameObject(PrefabPath, go => copies.Add(go));
            factory.GetGameObject(PrefabPath, go => copies.Add(go));
            for (int i = 0; i < 10 && copies.Count < 2; i++)
            {
                EngineHost.RunFrame();
            }

            Assert.Equal(2, copies.Count);
            Assert.NotSame(copies[0], copies[1]);
            // useNum is 2 here, one for each copy delivered through a callback.
            Assert.Equal(2, factory.dic[PrefabPath].useNum);
            // Once loaded, a copy comes back at once.
            GameObject third = factory.GetGameObject(PrefabPath, null, true, false);
            Assert.NotNull(third);
            // The copy returned directly leaves useNum at 2: only the two callback copies were
            // counted.
            Assert.Equal(2, factory.dic[PrefabPath].useNum);

            factory.Dispose();
            // While copies are alive, Dispose keeps the entry.
            Assert.True(factory.dic.ContainsKey(PrefabPath));

            Object.Destroy(copies[0]);
            Object.Destroy(copies[1]);
            // Object.Destroy takes effect at the end of a frame, so a frame must run before useNum
            // drops to 0.
            EngineHost.RunFrame();
            Assert.Equal(0, factory.dic[PrefabPath].useNum);

            factory.Dispose();
            // With no uses left, the same Dispose call now removes the entry.
            Assert.False(factory.dic.ContainsKey(PrefabPath));
        }
    }
}
