/*
 * A singleton registry holding one AssetBundleManagerUnit per bundle name. Load creates or reuses
 * the unit and hands it the callback. Unload releases a bundle unless its name is in
 * NoDestroyPacker. GcUnload calls UnloadTrue on the bundles listed in GcDestroyPacker that have
 * units, then asks TextureFactory to dispose textures under the GcDestroyPackerPath prefixes. The
 * static arrays are the configuration that decides which bundles survive unloading and which are
 * dropped during collection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using game.common.ui;
using System.Linq;
using Assets.Scripts.lib.textureFactory;

namespace Assets.Scripts.lib.assetBundleManager
{
    public class AssetBundleManager
    {
        public const string path = "assetbundle/";

        public const string UITexturePath = "Assets/UIResource/UITexture/";

        public static string[] InitLoadPacker = new string[] { 
            "packerforpublic",
        };

        /// <summary>
        /// 加载以后有些包可能之后不会用bu8 到。如果用return 掉
        /// </summary>
        public static string[] NoDestroyPacker = new string[]
        {
            "packerforpublic",
        };


        /// <summary>
        /// 垃圾回收的时候。
        /// </summary>
        public static string[] GcDestroyPacker = new string[]
        {
            "packerfordungenwindow",
        };

        /// <summary>
        /// Path prefixes built from UITexturePath. GcUnload passes them to
        /// TextureFactory.DisposeUnitByPath.
        /// </summary>
        public static string[] GcDestroyPackerPath = new string[]
        {
         AssetBundleManager.UITexturePath + "UIMap/",
        }; 


        private static AssetBundleManager _Instance = null;

        public Dictionary<string, AssetBundleManagerUnit> dic;


        public AssetBundleManager() {
            dic = new Dictionary<string, AssetBundleManagerUnit>();
        
        }

        public static AssetBundleManager Instance {
            get {
            
                if (_Instance == null)
                {
                    _Instance = new AssetBundleManager();
                }

                return _Instance;
            }
        }


        public void Load(string _name, Action<AssetBundle> _callBack)
        {
            AssetBundleManagerUnit unit = null;
            if (!dic.ContainsKey(_name))
            {
                unit = new AssetBundleManagerUnit(_name);
                dic.Add(_name, unit);
            }
            else
            {
                unit = dic[_name];
            }
            // Each request adds its callback to the shared unit, so several callers of one bundle
            // are served by that unit.
            unit.Load(_callBack);

        }


        /// <summary>
        /// Removes the entry without unloading it, so the next Load for that name creates a new
        /// unit.
        /// </summary>
        public void Remove(string _name)
        {
            dic.Remove(_name);
        }

        /// <summary>
        /// 卸载一个资源
        /// </summary>
        /// <param name="_name"></param>
        public void Unload(string _name)
        {

            // The name must already have a unit created by Load, otherwise the Dictionary indexer
            // throws KeyNotFoundException. Names in NoDestroyPacker are skipped before the lookup.
            if (!NoDestroyPacker.Contains(_name))
            {
                dic[_name].Unload();
            }
        }

        /// <summary>
        /// 当GC垃圾回收的时候，会卸载掉这些包
        /// </summary>
        public void GcUnload()
        {
            for (int i = 0; i < GcDestroyPacker.Length; i++)
            {
                // Bundles that were never loaded have no entry and are skipped.
                if (dic.ContainsKey(GcDestroyPacker[i]))
                {
                    dic[GcDestroyPacker[i]].UnloadTrue();
                }
            }


            TextureFactory.Instance.DisposeUnitByPath(GcDestroyPackerPath);
        }
    }
}
