/*
 * Loads and tears down the story scene prefab as a lazily created singleton. Init loads the prefab
 * and swaps the main camera for the story camera. It switches off the scene's global light and the
 * configured nodes, saving their active states, then resets the scene pose, applies camera
 * settings and music, marks itself ready and runs the callback. Dispose puts the light, layer,
 * nodes, blur and cameras back and destroys the scene, and does nothing unless Init finished.
 */
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Assets.Scripts.lib.publicTools;

namespace game.modules.avg
{
    /// <summary>
    /// 管理场景模型
    /// </summary>
    public class AvgSceneManager
    {
        static AvgSceneManager _instance;
        public static AvgSceneManager Instance { get { return _instance ?? (_instance = new AvgSceneManager()); } }

        public bool IsInitFinish { get; private set; }

        public GameObject SceneGameObject { get; private set; }
        /// <summary>
        /// Maps each hidden scene node to its active state before hiding, so RevertData can restore
        /// it.
        /// </summary>
        public Dictionary<GameObject, bool> m_hideEffect;
        private Light m_directionalLight;

        int m_sceneLayer;
        private Camera m_MainCam;
        private GameObject m_SceneGlobalLightObj;
        private bool m_SceneLightState;
        public void Init(AvgObj avgObj, Action callback)
        {
            SceneObj sceneObj = StaticData.GetData<SceneObj>(avgObj.avg_scene_id);
            var assetName = "Assets/Prefabs/map/" + sceneObj.scene_path + ".prefab";
            GameObjectFactory.Instance.GetGameObject(assetName, (go) =>
            {
                m_MainCam = Camera.main;
                // The original camera is kept in m_MainCam because Camera.main stops returning it
                // once it is disabled; Dispose re-enables it from that field.
                Camera.main.enabled = false;
                DOALayerManager.Instance.AvgCamera.gameObject.SetActive(true);
                //场景上有个全局灯光，那个灯光把角色都显示黑了，先暂时关闭 以便演出效果
                m_SceneGlobalLightObj = PublicTools.FindChild(go, "GlobalLight");
                if (m_SceneGlobalLightObj != null)
                {
                    m_SceneLightState = m_SceneGlobalLightObj.activeSelf;
                    m_SceneGlobalLightObj.SetActive(false);
                }

                SceneGameObject = go;
                m_hideEffect = new Dictionary<GameObject, bool>();
                // Each listed name must resolve to a node: a missing one throws on activeSelf, and
                // two names resolving to the same node throw on Add.
                for (int i = 0; i < sceneObj.scene_avg_hide_go.Length; i++)
            {
                var node = PublicTools.FindChild(go, sceneObj.scene_avg_hide_go[i]);
                m_hideEffect.Add(node, node.activeSelf);
                node.SetActive(false);
            }
                RecordData(go);
                go.transform.position = Vector3.zero;
                go.transform.eulerAngles = Vector3.zero;
                SetData(avgObj);
                SoundPlay.Instance.PlayMusicByID(avgObj.avg_bgm);
                // Set just before the callback, so the callback and Dispose both see the scene as
                // ready.
                IsInitFinish = true;
                if (callback != null)
                {
                    callback();
                }
            }, true);
        }

        public void Dispose()
        {
            // Guards against disposing before the load callback ran or disposing twice.
            if (!IsInitFinish)
            {
                return;
            }
            IsInitFinish = false;
            //把全局灯光打开
            if (m_SceneGlobalLightObj != null)
            {
                m_SceneGlobalLightObj.SetActive(m_SceneLightState);
                m_SceneGlobalLightObj = null;
            }

            if (SceneGameObject)
            {
                // RevertData runs before the scene is destroyed because it writes the scene's
                // layer and its child nodes.
                RevertData(SceneGameObject);
                GameObject.Destroy(SceneGameObject);
                SceneGameObject = null;
            }
            m_MainCam.enabled = true;
            DOALayerManager.Instance.AvgCamera.gameObject.SetActive(false);
        }

        void RecordData(GameObject scene)
        {
            m_sceneLayer = scene.layer;
        }

        void SetData(AvgObj avgObj)
        {
            // Camera.main is read after the original camera was disabled, so these settings go to
            // whichever enabled camera then has the MainCamera tag.
            CameraTool.SetCameraFieldOfView(Camera.main, 35f);
            Camera.main.nearClipPlane = 0.3f;
            DOALayerManager.Instance.AvgTakeOverBlur(true);
        }

        void RevertData(GameObject scene)
        {
            scene.layer = m_sceneLayer;
            foreach (KeyValuePair<GameObject, bool> item in m_hideEffect)
            {
                item.Key.SetActive(item.Value);
            }
            m_hideEffect.Clear();
            DOALayerManager.Instance.AvgTakeOverBlur(false);
        }

        #region 角色特效碰撞问题
        private int GetLayerMask(int layerIndex)
        {
            int mask = LayerMask.GetMask(LayerMask.LayerToName(layerIndex));
            int maskMask = m_directionalLight.cullingMask & mask;
            if (maskMask == 0)
            {
                return m_directionalLight.cullingMask;
            }
            else
            {
                return m_directionalLight.cullingMask ^ mask;
            }
        }
        #endregion
    }
}
