/*
 * Builds and tears down the 3D scene of the arrow activity as a lazily created singleton. Init
 * starts the music, loads the scene prefab and plays an intro with a first character and a camera
 * animation. It then swaps in the ArrowPlayer archer, moves the archer and camera to the level's
 * positions, enables monster creation and announces ARROW_S2V_COME_ON_STAGE_FINISH. Two timers
 * spawn monsters, one only outside big skill and one only during it, cycling through spawn paths
 * and drawing monster IDs at random from the level's lists. Dispose restores the camera and frees
 * everything it created.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using jalvonia.game.common.manager;
using game.common.roleFactory;
using game.common.timer;
using game.modules.battle;
using game.modules.gamemain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowSceneRoot
    {
        private static OAArrowSceneRoot m_instance;
        private bool m_isEnable = false;
        /// <summary>
        /// Stays false until the archer spawns, so the spawn timers do nothing during the intro.
        /// Dispose uses it to tell whether the intro's raycast lock is still on.
        /// </summary>
        private bool m_canCreateMonster = false;

        private ActivityArrowLevelObj m_arrowLevelObj;
        private GameObject m_scene;
        /// <summary>
        /// Intro character. It is disposed once the archer has loaded.
        /// </summary>
        private MainRole m_firstPlayer;
        private ArrowPlayer m_player;
        /// <summary>
        /// Live monsters, counted against monster_count_limit.
        /// </summary>
        private List<ArrowMonster> m_monsters = new List<ArrowMonster>();
        /// <summary>
        /// Index into monsterPosition for the next spawn. It wraps back to 0.
        /// </summary>
        private int m_wayIndex = 0;

        /// <summary>
        /// Camera settings saved in Init and put back in Dispose.
        /// </summary>
        private int m_originalCameraCullingMask;
        private float m_originalCameraFieldOfView;
        private float m_originalCameraNearClipPlane;

        /// <summary>
        /// Sound listener handles on the intro character and the archer, removed in Dispose.
        /// </summary>
        private List<int> m_superFunctionEvents = new List<int>();

        public static OAArrowSceneRoot Instance
        {
            get
            {
                return m_instance != null ? m_instance : m_instance = new OAArrowSceneRoot();
            }
        }

        /// <summary>
        /// Raycasts stay off during the intro sequence and turn back on after the arrow hero is
        /// spawned, or in Dispose if the intro did not end. Every asynchronous callback checks
        /// m_isEnable so that loads finishing after Dispose are thrown away.
        /// </summary>
        public void Init()
        {
            m_isEnable = true;
            ArrowPool.Instance.Init();
            BattleDamageNumNewTool.Instance.Init();
            SoundPlay.Instance.PlayMusicByID(OAArrowManager.Instance.LevelConfig.bg_sound);
            SoundPlay.Instance.PlayAvgVoice(OAArrowManager.Instance.LevelConfig.loop_sound, AvgVoiceType.LoopVoice);
            SuperRaycast.SetIsOpen(false, "OAArrowSceneRoot-Init");
            SuperGraphicRaycast.SetIsOpen(false, "OAArrowSceneRoot-Init");

            m_arrowLevelObj = OAArrowManager.Instance.LevelConfig;

            SceneObj sceneObj = StaticData.GetData<SceneObj>(m_arrowLevelObj.scene_id);
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + sceneObj.scene_path + ".prefab", (go) =>
            {
                if (!m_isEnable)
                {
                    GameObject.Destroy(go);
                    return;
                }
                go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                m_scene = go;
            }, true);

            // Fixed intro camera pose. It is replaced by the level's camera_position once the
            // archer appears.
            Camera.main.transform.localPosition = new Vector3(0.255f, 6.81f, -11.29f);
            Camera.main.transform.localEulerAngles = new Vector3(344.1229f, 359.8103f, 0.06969999f);

            ModelObj firstPlayerModelObj = StaticData.GetData<ModelObj>(1028);
            // Chain of callbacks: the first character loads, then the camera clip, then after the
            // camera animation the archer model. Each step checks m_isEnable again.
            RoleFactory.Instance.GetRole<MainRole>(firstPlayerModelObj, AnimationClipType.arrow, delegate (GameObject firstPlayer)
            {
                if (!m_isEnable)
                {
                    GameObject.Destroy(firstPlayer);
                    return;
                }

                m_superFunctionEvents.Add(SuperFunction.Instance.AddEventListener(firstPlayer, "play_hero_sound", PlayHeroSound));
                m_firstPlayer = firstPlayer.GetComponent<MainRole>();
                m_firstPlayer.transform.localPosition = new Vector3(0.255f, 3.233f, -3.836f);
                m_firstPlayer.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

                AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/ayane_dartsin.anim", (clip) =>
                {
                    if(!m_isEnable)
                    {
                        return;
                    }
                    m_firstPlayer.CrossFade("dartsin");
                    CameraTool.PlayCameraAnimation(clip, () =>
                    {
                        if(!m_isEnable)
                        {
                            return;
                        }
                        ModelObj playerModelObj = StaticData.GetData<ModelObj>(110011);
                        RoleFactory.Instance.GetRole(playerModelObj, AnimatorCtrlType.arrow, delegate (GameObject player)
                        {
                            // The first character is disposed before the enable check, so it is
                            // freed whichever way that check goes.
                            if (m_firstPlayer != null)
                            {
                                m_firstPlayer.Dispose();
                                m_firstPlayer = null;
                            }
                            if (!m_isEnable)
                            {
                                GameObject.Destroy(player);
                                return;
                            }

                            m_superFunctionEvents.Add(SuperFunction.Instance.AddEventListener(player, "play_hero_sound", PlayHeroSound));
                            m_superFunctionEvents.Add(SuperFunction.Instance.AddEventListener(player, "ARROW_SPECIAL_SOUND_PLAY", PlaySpecialHeroSound));
                            m_player = player.AddComponent<ArrowPlayer>();
                            m_player.Init();
                            // player_position and camera_position each hold six numbers: the x, y,
                            // z position followed by the x, y, z Euler angles.
                            m_player.transform.localPosition = new Vector3(m_arrowLevelObj.player_position[0], m_arrowLevelObj.player_position[1], m_arrowLevelObj.player_position[2]);
                            m_player.transform.localEulerAngles = new Vector3(m_arrowLevelObj.player_position[3], m_arrowLevelObj.player_position[4], m_arrowLevelObj.player_position[5]);

                            Camera.main.transform.localPosition = new Vector3(m_arrowLevelObj.camera_position[0], m_arrowLevelObj.camera_position[1], m_arrowLevelObj.camera_position[2]);
                            Camera.main.transform.localEulerAngles = new Vector3(m_arrowLevelObj.camera_position[3], m_arrowLevelObj.camera_position[4], m_arrowLevelObj.camera_position[5]);

                            m_canCreateMonster = true;
                            SuperRaycast.SetIsOpen(true, "OAArrowSceneRoot-Init");
                            SuperGraphicRaycast.SetIsOpen(true, "OAArrowSceneRoot-Init");
                            EventBus.Instance.Dispatch("ARROW_S2V_COME_ON_STAGE_FINISH");
                        }, true);
                    });
                });
            }, true);
            
            // 构造怪物
            int normalCreateInterval = (int)m_arrowLevelObj.refresh_monster_interval;
            // The cast truncates the configured interval, and 0 becomes 1. For example, 2.7
            // becomes 2 and 0.5 becomes 1.
            normalCreateInterval = normalCreateInterval != 0 ? normalCreateInterval : 1;
            int bigSkillCreateInterval = (int)m_arrowLevelObj.big_skill_refresh_monster_interval;
            bigSkillCreateInterval = bigSkillCreateInterval != 0 ? bigSkillCreateInterval : 1;
            // Both timers stay registered for the whole session. The wrapper methods decide by
            // IsBigSkilling which one actually spawns.
            TimerManager.Instance.Register(NormalCreateMonster, normalCreateInterval);
            TimerManager.Instance.Register(BigSkillCreateMonster, bigSkillCreateInterval);
            m_canCreateMonster = false;

            m_originalCameraCullingMask = Camera.main.cullingMask;
            m_originalCameraFieldOfView = Camera.main.fieldOfView;
            m_originalCameraNearClipPlane = Camera.main.nearClipPlane;
            // Adds the monster and bullet layers, which ArrowPool assigns, to what the main camera
            // draws.
            Camera.main.cullingMask |= OAArrowConst.layerMaskArrowMonster | OAArrowConst.layerMaskArrowBullet;
            CameraTool.SetCameraFieldOfView(Camera.main, 38);
            Camera.main.nearClipPlane = 0.01f;
        }

        private void NormalCreateMonster()
        {
            if (!OAArrowManager.Instance.IsBigSkilling)
            {
                CreateMonster();
            }
        }

        private void BigSkillCreateMonster()
        {
            if (OAArrowManager.Instance.IsBigSkilling)
            {
                CreateMonster();
            }
        }

        /// <summary>
        /// Skipped during the intro, while an alert view is open, or when the limit is reached. The
        /// limit counts only monsters whose callback has already run.
        /// </summary>
        private void CreateMonster()
        {
            if (!m_canCreateMonster)
            {
                return;
            }
            if(OAArrowManager.Instance.HasAlertView)
            {
                return;
            }
            if(m_monsters.Count >= m_arrowLevelObj.monster_count_limit)
            {
                return;
            }

            ActivityArrowMonsterObj monsterObj = GetArrowMonsterObj();
            ModelObj modelObj = StaticData.GetData<ModelObj>(monsterObj.model_id);
            // The path index is copied before the asynchronous GetMonster because m_wayIndex
            // advances right after the call. With three paths, spawns use 0, 1, 2, 0 and so on.
            int wayIndex = m_wayIndex;
            ArrowPool.Instance.GetMonster(modelObj, (monster) =>
            {
                if (!m_isEnable)
                {
                    GameObject.Destroy(monster.gameObject);
                    return;
                }
                monster.Init(this, monsterObj, modelObj, m_arrowLevelObj.monsterPosition[wayIndex]);
                m_monsters.Add(monster);
            });
            m_wayIndex++;
            if (m_wayIndex == m_arrowLevelObj.monsterPosition.Count)
            {
                m_wayIndex = 0;
            }
        }

        /// <summary>
        /// Picks a uniform entry from monsterWeight or bigSkillMonsterWeight. Random.Range with int
        /// bounds excludes the upper one, and an ID listed twice is twice as likely.
        /// </summary>
        private ActivityArrowMonsterObj GetArrowMonsterObj()
        {
            int monsterId = 0;
            if (OAArrowManager.Instance.IsBigSkilling)
            {
                int key = UnityEngine.Random.Range(0, m_arrowLevelObj.bigSkillMonsterWeight.Count);
                monsterId = m_arrowLevelObj.bigSkillMonsterWeight[key];
            }
            else
            {
                int key = UnityEngine.Random.Range(0, m_arrowLevelObj.monsterWeight.Count);
                monsterId = m_arrowLevelObj.monsterWeight[key];
            }
            ActivityArrowMonsterObj obj = StaticData.GetData<ActivityArrowMonsterObj>(monsterId);

            return obj;
        }

        /// <summary>
        /// The monster is recycled under the ID the caller gives.
        /// </summary>
        public void RemoveMonster(int _arrowMonsterId, ArrowMonster _monster)
        {
            m_monsters.Remove(_monster);
            ArrowPool.Instance.RecycleMonster(_arrowMonsterId, _monster);
        }

        /// <summary>
        /// A tag missing from tagEventProbability gives 0.
        /// </summary>
        public float GetProbabilityByEventTag(string _eventTag)
        {
            float probability = 0;
            m_arrowLevelObj.tagEventProbability.TryGetValue(_eventTag, out probability);
            return probability;
        }

        /// <summary>
        /// 根据事件标签获取发生概率然后给出响应结果
        /// 最基础的处理方法如下：
        /// 概率为0则永远不响应
        /// 概率为1则永远响应
        /// 概率为0.2就表示响应的概率为20%
        /// </summary>
        /// <param name="_eventTag"></param>
        /// <returns></returns>
        public bool BaseProbabilityJudgeResponsiveByEventTag(string _eventTag)
        {
            float probability = GetProbabilityByEventTag(_eventTag);
            if(probability <= 0)
            {
                return false;
            }
            else if(probability >= 1)
            {
                return true;
            }
            else
            {
                return UnityEngine.Random.Range(0, 1.0f) < probability;
            }
        }

        /// <summary>
        /// Iterates a copy so that m_monsters can change while monsters die without breaking the
        /// loop. The summed return values go to the manager.
        /// </summary>
        public void BigSkillBoom()
        {
            int count = 0;
            List<ArrowMonster> list = new List<ArrowMonster>();
            list.AddRange(m_monsters);
            for(int i = 0; i < list.Count; i++)
            {
                count += list[i].BigSkillBoomDie();
            }
            OAArrowManager.Instance.BigSkillBoomKillMonster(count);
        }

        /// <summary>
        /// Each data entry is converted to an int sound ID and plays if it is positive, so one
        /// event can play several sounds.
        /// </summary>
        private void PlayHeroSound(SuperEvent se)
        {
            int value = 0;
            for (int i = 0; i < se.data.Length; i++)
            {
                value = System.Convert.ToInt32(se.data[i]);
                if (value > 0)
                {
                    SoundPlay.Instance.PlayEffectByID(value);
                }
            }
        }

        /// <summary>
        /// Reads the second data entry during big skill and the first otherwise. A value of 0 or
        /// less plays nothing.
        /// </summary>
        private void PlaySpecialHeroSound(SuperEvent se)
        {
            int value = 0;
            if (OAArrowManager.Instance.IsBigSkilling)
            {
                value = System.Convert.ToInt32(se.data[1]);
            }
            else
            {
                value = System.Convert.ToInt32(se.data[0]);
            }
            if (value > 0)
            {
                SoundPlay.Instance.PlayEffectByID(value);
            }
        }

        /// <summary>
        /// A second call returns early. Raycasts are reopened here only if the intro never
        /// finished, because the archer callback reopens them otherwise. The singleton is dropped,
        /// so the next Instance needs Init.
        /// </summary>
        public void Dispose()
        {
            if(!m_isEnable)
            {
                return;
            }
            m_isEnable = false;

            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.LoopVoice, true);
            if (!m_canCreateMonster)
            {
                SuperRaycast.SetIsOpen(true, "OAArrowSceneRoot-Init");
                SuperGraphicRaycast.SetIsOpen(true, "OAArrowSceneRoot-Init");
            }
            if (Camera.main != null)
            {
                Camera.main.cullingMask = m_originalCameraCullingMask;
                Camera.main.fieldOfView = m_originalCameraFieldOfView;
                Camera.main.nearClipPlane = m_originalCameraNearClipPlane;
                // Detaches the camera from any parent, keeping its local values.
                Camera.main.transform.SetParent(null, false);
            }
            TimerManager.Instance.UnRegister(NormalCreateMonster);
            TimerManager.Instance.UnRegister(BigSkillCreateMonster);
            
            for(int i = 0; i < m_superFunctionEvents.Count; i++)
            {
                SuperFunction.Instance.RemoveEventListener(m_superFunctionEvents[i]);
            }

            if (m_scene != null)
            {
                GameObject.Destroy(m_scene.gameObject);
                m_scene = null;
            }
            if (m_firstPlayer != null)
            {
                m_firstPlayer.Dispose();
                m_firstPlayer = null;
            }
            if (m_player != null)
            {
                m_player.Dispose();
                m_player = null;
            }
            for (int i = 0; i < m_monsters.Count; i++)
            {
                m_monsters[i].Dispose();
            }
            m_monsters.Clear();
            ArrowPool.Instance.Dispose();
            BattleDamageNumNewTool.Instance.Dispose();
            m_instance = null;
        }
    }
}
