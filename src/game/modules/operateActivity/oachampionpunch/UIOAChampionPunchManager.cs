/*
 * Drives the champion punch activity scene as a lazily created singleton. It loads a map and
 * character models under its own root node, hands out pooled enemy and friendly models on request,
 * and tracks live ones in four queues, one per spawn side. Enter starts the map load and a
 * coroutine that loads the player and a preset number of pooled models one at a time, and
 * IsPreLoadEnd reports when both have finished. GenerateEnemy takes an inactive pooled model or
 * loads a new one, initialises its controller and queues it by side; callers read queue heads with
 * GetEnemyInfo and remove them with UnstoreEnemyInfo or HideEnemy. Exit kills the queued enemies,
 * destroys the map, player and pools, and restores the camera culling mask that the map load
 * changed. The class also holds score and award values for the result view and a table that maps
 * scores to awards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MsgPb;
using utils;
using System;
using jalvonia.game.common.manager;
using Assets.Scripts.game.common.ui;
using AssemblyCSharp;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;

namespace game.modules.operateactivity.oachampionpunch
{
    public class UIOAChampionPunchManager
    {
        /// <summary>
        /// Created on first access to Instance and never cleared in this class, so one manager and
        /// its root node last for the whole session.
        /// </summary>
        private static UIOAChampionPunchManager m_Instance;

        ///活动ID
        public MsgPb.DynamicActivityId OAId { get; private set; }
        ///静态数据
        private ChampionBoxCommonObj m_DataCommonObj;
        /// <summary>
        /// Row 1 of the common static data, loaded once in the constructor. As used here, model[0]
        /// to model[3] name the gold, diamond, friendly and player prefabs, and scene names the map
        /// prefab.
        /// </summary>
        public ChampionBoxCommonObj ChampionBoxCommon { get { return m_DataCommonObj; } }

        //上场挑战的摆锤窗口信息
        private List<ChampionBoxObj> m_ChampionBoxObjList;

        //地图对象
        private GameObject m_MapObj;
        //人物对象
        private GameObject m_MainChara;
        /// <summary>
        /// Cached in the player's load callback; stays null until that callback runs.
        /// </summary>
        private Transform m_MainCharaTrans;
        //根节点
        private Transform m_RootTrans;
        //友军池
        private List<GameObject> m_FriendlyPool;
        //金币怪池
        private List<GameObject> m_GoldEnemyPool;
        //钻石怪池
        private List<GameObject> m_DiamondEnemyPool;
        //是否正在加载
        private bool m_LoadingModel = false;
        //模型加载完毕
        private bool m_LoadModelEnd = false;
        //地图加载完毕
        private bool m_LoadMapEnd = false;
        //上一次摄像机的culling信息
        private int m_LastCullMask;

        #region 奖励界面
        ///奖励界面总敌人数
        public int DefeatNum { get; set; }
        ///上次积分
        public int LastScore { get; set; }
        ///当前积分
        public int CurrentScore { get; set; }
        ///当前金币奖励
        public int GoldAward { get; set; }
        ///当前钻石奖励
        public int DiamondAward { get; set; }
        ///当前奖励领取列表
        public List<RetAward> AwardItemList { get; set; }
        #endregion 

        ///当前是第几个摆轮
        private int m_CurrentChampionBoxIndex = 0;

        #region 预加载数量
        /// <summary>
        /// CreateModels preloads 3 friendly, 16 gold and 8 diamond models plus the player, which is
        /// 28 sequential loads before m_LoadModelEnd turns true. A pool grows past its count when a
        /// Born method finds no inactive model in it.
        /// </summary>
        private readonly int m_FriendlyCharaDefaultLoadNum = 3;
        private readonly int m_GoldEnmeyDefaultLoadNum = 16;
        private readonly int m_DiamondEnmeyDefaultLoadNum = 8;
        #endregion

        #region 积分奖励
        /// <summary>
        /// Maps a score threshold to its award list; SetScoreAwardList fills it and GetScoreAward
        /// searches it.
        /// </summary>
        Dictionary<int, List<RetAward>> m_ScoreAwardDic = new Dictionary<int, List<RetAward>>();
        #endregion

        #region 正在使用的敌人池
        /// <summary>
        /// 记录正在使用的池中的友军
        /// </summary>
        private Dictionary<int, GameObject> m_FriendlyUsingList = new Dictionary<int, GameObject>();
        /// <summary>
        /// 记录正在使用的池中的敌人
        /// </summary>
        private Dictionary<int, GameObject> m_EnemyUsingList = new Dictionary<int, GameObject>();
        #endregion

        #region 存储四个方向的怪物队列
        //上方怪物队列
        private Queue<EnemyModelInfo> m_UpQueue = new Queue<EnemyModelInfo>();
        //下方怪物队列
        private Queue<EnemyModelInfo> m_DownQueue = new Queue<EnemyModelInfo>();
        //左方怪物队列
        private Queue<EnemyModelInfo> m_LeftQueue = new Queue<EnemyModelInfo>();
        //右方怪物队列
        private Queue<EnemyModelInfo> m_RightQueue = new Queue<EnemyModelInfo>();
        #endregion

        /// <summary>
        /// Set to true and not reassigned in this class, so Exit always takes the teardown branch.
        /// </summary>
        private bool m_IsNeedDestroyObj = true;

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private UIOAChampionPunchManager()
        {
            // Runs once, on first access to Instance; the root node and pool lists built here
            // outlive Exit, which only empties the pools.
            OAId = DynamicActivityId.DynamicActivity_ChampionBox;

            //初始化静态数据
            m_DataCommonObj = StaticData.GetData<ChampionBoxCommonObj>(1);

            //初始化父节点
            GameObject root = new GameObject("OAChampionPunchRoot");
            m_RootTrans = root.transform;
            // SetParent with false keeps the local values, and the next three lines set them to
            // identity, so the root sits at the layer's origin with no rotation and unit scale.
            m_RootTrans.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            m_RootTrans.localPosition = Vector3.zero;
            m_RootTrans.localEulerAngles = Vector3.zero;
            m_RootTrans.localScale = Vector3.one;

            //初始化池
            m_FriendlyPool = new List<GameObject>(m_FriendlyCharaDefaultLoadNum);
            m_GoldEnemyPool = new List<GameObject>(m_GoldEnmeyDefaultLoadNum);
            m_DiamondEnemyPool = new List<GameObject>(m_DiamondEnmeyDefaultLoadNum);

            // Loads every ChampionBoxObj row from static data.
            m_ChampionBoxObjList = StaticData.GetList<ChampionBoxObj>();
        }

        /// <summary>
        /// 单例模式
        /// </summary>
        public static UIOAChampionPunchManager Instance
        {
            get
            {
                // Builds the manager on first access and returns that same object afterwards.
                return m_Instance ?? (m_Instance = new UIOAChampionPunchManager());
            }
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public void ResetInfo()
        {
            // Clears only the defeat count; the scores and awards keep their values until
            // something sets them again.
            DefeatNum = 0;
        }

        /// <summary>
        /// 进入
        /// </summary>
        public void Enter()
        {
            //预加载模型
            StartCoroutineManager.Start(CreateModels());
            
            //预加载地图
            CreateMap();
        }

        /// <summary>
        /// 离开
        /// </summary>
        public void Exit()
        {
            //消灭所有怪物
            KillAllEnemy(true);

            // KillAllEnemy has already run, so enemy controllers acted while their models still
            // existed. Friendly entries survive that pass and are dropped by the Clear calls
            // below.
            if (m_IsNeedDestroyObj)
            {
                m_UpQueue.Clear();
                m_DownQueue.Clear();
                m_LeftQueue.Clear();
                m_RightQueue.Clear();
                // Resetting both load flags keeps IsPreLoadEnd false until the next Enter has
                // reloaded everything.
                m_LoadModelEnd = false;
                m_LoadMapEnd = false;

                //删除地图和角色
                UnityEngine.Object.Destroy(m_MapObj);
                // After this, GetPlayerController returns null until the next Enter loads a new
                // player.
                UnityEngine.Object.Destroy(m_MainChara);

                //删除友军池中的敌人
                for (int i = 0; i < m_FriendlyPool.Count; ++i)
                {
                    UnityEngine.Object.Destroy(m_FriendlyPool[i]);
                }
                // The pools must be empty before the next Enter, because CreateModels indexes each
                // pool from 0 while it adds to it.
                m_FriendlyPool.Clear();

                for (int i = 0; i < m_FriendlyUsingList.Count; ++i)
                {
                    UnityEngine.Object.Destroy(m_FriendlyUsingList[i]);
                }
                m_FriendlyUsingList.Clear();

                //删除金币怪池中的敌人
                for (int i = 0; i < m_GoldEnemyPool.Count; ++i)
                {
                    UnityEngine.Object.Destroy(m_GoldEnemyPool[i]);
                }
                m_GoldEnemyPool.Clear();

                //删除钻石怪池中的敌人
                for (int i = 0; i < m_DiamondEnemyPool.Count; ++i)
                {
                    UnityEngine.Object.Destroy(m_DiamondEnemyPool[i]);
                }
                m_DiamondEnemyPool.Clear();

                //删除正在使用的池中的敌人
                for (int i = 0; i < m_EnemyUsingList.Count; ++i)
                {
                    UnityEngine.Object.Destroy(m_EnemyUsingList[i]);
                }
                m_EnemyUsingList.Clear();
            }

            // Puts back the mask saved in SetMainCamera, which removes the ChampionEnemy layer
            // added there; this runs whether or not the teardown branch ran.
            Camera.main.cullingMask = m_LastCullMask;
        }

        public MeshRenderer GetMeshRendererForMap(string name)
        {
            // Searches the loaded map for a child by name, so the map from CreateMap must have
            // finished loading.
            return PublicTools.FindChild(m_MapObj, name).GetComponent<MeshRenderer>();
        }

        /// <summary>
        /// 地图对象
        /// </summary>
        public GameObject MainMap
        {
            // Null until the map's load callback has run.
            get { return m_MapObj; }
        }

        /// <summary>
        /// 玩家transform
        /// </summary>
        public Transform MainCharaTrans
        {
            // Null until the player model's load callback has run.
            get { return m_MainCharaTrans; }
        }

        /// <summary>
        /// 创建所需所有模型
        /// </summary>
        /// <returns></returns>
        private IEnumerator CreateModels()
        {
            //人物
            LoadQModel(ChampionBoxCommon.model[3], delegate(GameObject go)
            {
                m_MainChara = go;
                // Places the player on the map and scales it 1.4 times, overriding the parked
                // position LoadQModel set just before calling this callback.
                m_MainChara.transform.localPosition = new Vector3(2.441f, -0.382f, -2.204f);
                m_MainChara.transform.localScale = Vector3.one * 1.4f;
                m_MainChara.SetActive(true);
                m_MainCharaTrans = m_MainChara.transform;
            });
            while (m_LoadingModel) yield return null;
            // This point is reached only after the callback has cleared m_LoadingModel, so
            // m_MainChara is already assigned here.
            var comp = m_MainChara.AddComponent<OAChampionPunchPlayerController>();
            comp.CharaModel = m_MainChara;
            comp.CharaModelTrans = m_MainChara.transform;
            comp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_PLAYER;

            //友军
            for (int i = 0; i < m_FriendlyCharaDefaultLoadNum; ++i)
            {
                // The callback captures tmpObj, and it is read only after the wait loop, once the
                // load has finished.
                GameObject tmpObj = null;
                LoadQModel(ChampionBoxCommon.model[2], delegate(GameObject go)
                {
                    tmpObj = go;
                });
                while (m_LoadingModel) yield return null;
                // Index i refers to this new item only because the pool was empty when the
                // coroutine started.
                m_FriendlyPool.Add(tmpObj);

                // Friendly models use the enemy controller type and are told apart by CharaType.
                var friendlyComp = m_FriendlyPool[i].AddComponent<OAChampionPunchEnemyController>();
                friendlyComp.CharaModel = m_FriendlyPool[i];
                friendlyComp.CharaModelTrans = m_FriendlyPool[i].transform;
                friendlyComp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_FRIENDLY;
            }

            //金币怪
            for (int i = 0; i < m_GoldEnmeyDefaultLoadNum; ++i)
            {
                GameObject tmpObj = null;
                LoadQModel(ChampionBoxCommon.model[0], delegate(GameObject go)
                {
                    tmpObj = go;
                });
                while (m_LoadingModel) yield return null;
                m_GoldEnemyPool.Add(tmpObj);

                var enemyComp = m_GoldEnemyPool[i].AddComponent<OAChampionPunchEnemyController>();
                enemyComp.CharaModel = m_GoldEnemyPool[i];
                enemyComp.CharaModelTrans = m_GoldEnemyPool[i].transform;
                enemyComp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_GOLD_ENEMY;
            }

            //钻石怪
            for (int i = 0; i < m_DiamondEnmeyDefaultLoadNum; ++i)
            {
                GameObject tmpObj = null;
                LoadQModel(ChampionBoxCommon.model[1], delegate(GameObject go)
                {
                    tmpObj = go;
                });
                while (m_LoadingModel) yield return null;
                m_DiamondEnemyPool.Add(tmpObj);

                var enemyComp = m_DiamondEnemyPool[i].AddComponent<OAChampionPunchEnemyController>();
                enemyComp.CharaModel = m_DiamondEnemyPool[i];
                enemyComp.CharaModelTrans = m_DiamondEnemyPool[i].transform;
                enemyComp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_GOLD_ENEMY;
            }

            // Set only after all 28 preloads have finished; together with the map flag it gates
            // IsPreLoadEnd.
            m_LoadModelEnd = true;
        }

        /// <summary>
        /// 加载模型
        /// </summary>
        private void LoadQModel(string name, Action<GameObject> callBack)
        {
            // A shared busy flag: it is set before the request and cleared inside the load
            // callback, and the wait loops in CreateModels poll it.
            m_LoadingModel = true;
            Action<GameObject> action = delegate(GameObject go)
            {
                go.transform.SetParent(m_RootTrans, false);
                // New models start parked at x = 10000 under the root, out of view, until a caller
                // places them; HideEnemy parks hidden enemies at the same spot.
                go.transform.localPosition = new Vector3(10000f, -1.35f, 0f);
                go.transform.localEulerAngles = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // Inactive objects count as free in the Born methods, so a freshly loaded model
                // joins its pool as available.
                go.SetActive(false);
                callBack(go);
                // callBack runs before the flag clears, so a wait loop that resumes on the cleared
                // flag sees whatever the callback stored.
                m_LoadingModel = false;
            };
            // The path is built from the prefab name; for example, a name of gold gives
            // Assets/Prefabs/Characters/gold.prefab.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/" + (name) + ".prefab", action, true);
        }

        /// <summary>
        /// 创建地图
        /// </summary>
        private void CreateMap()
        {
            Action<GameObject> action = delegate(GameObject go) {
                // The map is attached under the root with an identity local transform, so it
                // shares the root's origin.
                go.transform.SetParent(m_RootTrans, false);
                go.transform.localPosition = Vector3.zero;
                go.transform.localEulerAngles = Vector3.zero;
                go.transform.localScale = Vector3.one;
                m_MapObj = go;

                // The camera is set up only once the map exists, and this is where the culling
                // mask that Exit restores gets saved.
                SetMainCamera();

                // Set last, after the camera setup, so IsPreLoadEnd cannot report the map ready
                // before the camera is placed.
                m_LoadMapEnd = true;
            };
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + ChampionBoxCommon.scene + ".prefab", action, true);
        }

        /// <summary>
        /// 设置主摄像机
        /// </summary>
        private void SetMainCamera()
        {
            //设置摄像机位置和角度
            if (Camera.main != null)
            {
                // A fixed overhead view: high above the map, pitched about 51 degrees downward,
                // turned 180 degrees to look along negative z, with a narrow 22.5 field of view.
                Camera.main.transform.position = new Vector3(2.38f, 20.83f, 15.38f);
                Camera.main.transform.eulerAngles = new Vector3(51.42086f, 180f, 0f);
                CameraTool.SetCameraFieldOfView(Camera.main, 22.5f);
                Camera.main.farClipPlane = 1000f;

                // Saved before it is changed so Exit can put it back; when Camera.main is missing,
                // nothing is saved or changed.
                m_LastCullMask = Camera.main.cullingMask;
                // The bitwise OR adds the ChampionEnemy layer to whatever layers the camera
                // already rendered.
                Camera.main.cullingMask = m_LastCullMask | LayerMask.GetMask("ChampionEnemy");
            }
        }

        /// <summary>
        /// 是否预加载完毕
        /// </summary>
        /// <returns></returns>
        public bool IsPreLoadEnd()
        {
            // True only when both the map callback and the whole CreateModels coroutine have
            // finished.
            return m_LoadMapEnd && m_LoadModelEnd;
        }

        /// <summary>
        /// 获取玩家背后的控制脚本
        /// </summary>
        /// <returns></returns>
        public OAChampionPunchPlayerController GetPlayerController()
        {
            // Null before the player model has loaded, and again after Exit destroys it, since a
            // destroyed Unity object compares equal to null.
            if (m_MainChara != null)
            {
                return m_MainChara.GetComponent<OAChampionPunchPlayerController>();
            }
            return null;
        }

        /// <summary>
        /// 四个方向的怪物队列
        /// </summary>
        /// <param name="posType"></param>
        /// <param name="info"></param>
        private void StoreEnemyInfo(int posType, EnemyModelInfo info)
        {
            // Side codes are 0 up, 1 down, 2 left and 3 right. Any other code stores nothing, so
            // that model stays active but is in no queue, and none of the queue methods reach it.
            switch (posType)
            {
                case 2: //左
                    m_LeftQueue.Enqueue(info);
                    break;
                case 1: //下
                    m_DownQueue.Enqueue(info);
                    break;
                case 0: //上
                    m_UpQueue.Enqueue(info);
                    break;
                case 3: //右
                    m_RightQueue.Enqueue(info);
                    break;
            }
        }
        /// <summary>
        /// 四个方向的怪物队列(管理队列)
        /// </summary>
        /// <param name="posType"></param>
        public void UnstoreEnemyInfo(int posType)
        {
            // Removes the head of that side's queue, the same entry GetEnemyInfo returns.
            // Queue.Dequeue throws InvalidOperationException on an empty queue, and unknown codes
            // do nothing.
            switch (posType)
            {
                case 2: //左
                    m_LeftQueue.Dequeue();
                    break;
                case 1: //下
                    m_DownQueue.Dequeue();
                    break;
                case 0: //上
                    m_UpQueue.Dequeue();
                    break;
                case 3: //右
                    m_RightQueue.Dequeue();
                    break;
            }
        }
        /// <summary>
        /// 获取队列中队头的信息
        /// </summary>
        /// <param name="posType"></param>
        /// <returns></returns>
        public EnemyModelInfo GetEnemyInfo(int posType)
        {
            // Returns null for an empty queue or an unknown side code, and never removes the head.
            EnemyModelInfo info = null;
            switch (posType)
            {
                case 2: //左
                    if (m_LeftQueue.Count > 0)
                    {
                        info = m_LeftQueue.Peek();
                    }
                    break;
                case 1: //下
                    if (m_DownQueue.Count > 0)
                    {
                        info = m_DownQueue.Peek();
                    }
                    break;
                case 0: //上
                    if (m_UpQueue.Count > 0)
                    {
                        info = m_UpQueue.Peek();
                    }
                    break;
                case 3: //右
                    if (m_RightQueue.Count > 0)
                    {
                        info = m_RightQueue.Peek();
                    }
                    break;
            }
            return info;
        }

        /// <summary>
        /// 生成敌人
        /// </summary>
        /// <param name="info"></param>
        public void GenerateEnemy(MonsterInfo info)
        {
            // A type of 1 gives a diamond enemy, 2 gives a friendly, and every other value, 0
            // included, gives a gold enemy.
            switch (info.type)
            {
                case 1: //钻石怪
                    BornDiamondEnemy(info);
                    break;
                case 2: //友军
                    BornFriendly(info);
                    break;
                default:
                    BornGoldEnemy(info);
                    break;
            }
        }

        /// <summary>
        /// 生成金币怪
        /// </summary>
        /// <param name="info"></param>
        private void BornGoldEnemy(MonsterInfo info)
        {
            // Reuses the first inactive model in the pool; an active model counts as in use.
            for (int i = 0; i < m_GoldEnemyPool.Count; ++i)
            {
                if (!m_GoldEnemyPool[i].activeSelf)
                {
                    var enemy = m_GoldEnemyPool[i];
                    // Activating the model marks it as in use, so the next search skips it.
                    enemy.SetActive(true);
                    EnemyModelInfo ei = new EnemyModelInfo();
                    ei.ModelObj = enemy;
                    ei.ModelTrans = enemy.transform;
                    ei.EnemyController = enemy.GetComponent<OAChampionPunchEnemyController>();
                    ei.Info = info;
                    // Init runs before the entry is queued, so the controller is ready before
                    // readers of the queue can see it.
                    ei.EnemyController.Init(ei);
                    StoreEnemyInfo(info.bornPos, ei);
                    return;
                }
            }
            // The pool is exhausted, so one more model is loaded and then stays in the pool.
            // Activation and queueing happen in the load callback, so this enemy joins its queue
            // only when the load completes, which may be after later spawns.
            LoadQModel(ChampionBoxCommon.model[0], delegate(GameObject go)
            {
                m_GoldEnemyPool.Add(go);
                var enemyComp = go.AddComponent<OAChampionPunchEnemyController>();
                enemyComp.CharaModel = go;
                enemyComp.CharaModelTrans = go.transform;
                enemyComp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_GOLD_ENEMY;
                go.SetActive(true);
                EnemyModelInfo ei = new EnemyModelInfo();
                ei.ModelObj = go;
                ei.ModelTrans = go.transform;
                ei.EnemyController = enemyComp;
                ei.Info = info;
                enemyComp.Init(ei);
                StoreEnemyInfo(info.bornPos, ei);
            });
        }
        /// <summary>
        /// 生成钻石怪
        /// </summary>
        /// <param name="info"></param>
        private void BornDiamondEnemy(MonsterInfo info)
        {
            // Same reuse-or-load steps as BornGoldEnemy, using the diamond pool.
            for (int i = 0; i < m_DiamondEnemyPool.Count; ++i)
            {
                if (!m_DiamondEnemyPool[i].activeSelf)
                {
                    var enemy = m_DiamondEnemyPool[i];
                    enemy.SetActive(true);
                    EnemyModelInfo ei = new EnemyModelInfo();
                    ei.ModelObj = enemy;
                    ei.ModelTrans = enemy.transform;
                    ei.EnemyController = enemy.GetComponent<OAChampionPunchEnemyController>();
                    ei.Info = info;
                    ei.EnemyController.Init(ei);
                    StoreEnemyInfo(info.bornPos, ei);
                    return;
                }
            }
            // The fallback load uses model[1] and grows the diamond pool by one.
            LoadQModel(ChampionBoxCommon.model[1], delegate(GameObject go)
            {
                m_DiamondEnemyPool.Add(go);
                var enemyComp = go.AddComponent<OAChampionPunchEnemyController>();
                enemyComp.CharaModel = go;
                enemyComp.CharaModelTrans = go.transform;
                enemyComp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_GOLD_ENEMY;
                go.SetActive(true);
                EnemyModelInfo ei = new EnemyModelInfo();
                ei.ModelObj = go;
                ei.ModelTrans = go.transform;
                ei.EnemyController = enemyComp;
                ei.Info = info;
                enemyComp.Init(ei);
                StoreEnemyInfo(info.bornPos, ei);
            });
        }
        /// <summary>
        /// 生成友军
        /// </summary>
        /// <param name="info"></param>
        private void BornFriendly(MonsterInfo info)
        {
            // Same reuse-or-load steps as BornGoldEnemy, using the friendly pool.
            for (int i = 0; i < m_FriendlyPool.Count; ++i)
            {
                if (!m_FriendlyPool[i].activeSelf)
                {
                    var enemy = m_FriendlyPool[i];
                    enemy.SetActive(true);
                    EnemyModelInfo ei = new EnemyModelInfo();
                    ei.ModelObj = enemy;
                    ei.ModelTrans = enemy.transform;
                    ei.EnemyController = enemy.GetComponent<OAChampionPunchEnemyController>();
                    ei.Info = info;
                    ei.EnemyController.Init(ei);
                    StoreEnemyInfo(info.bornPos, ei);
                    return;
                }
            }
            // The fallback load uses model[2] and grows the friendly pool by one.
            LoadQModel(ChampionBoxCommon.model[2], delegate(GameObject go)
            {
                m_FriendlyPool.Add(go);
                var enemyComp = go.AddComponent<OAChampionPunchEnemyController>();
                enemyComp.CharaModel = go;
                enemyComp.CharaModelTrans = go.transform;
                enemyComp.CharaType = OAChampionPunchCharaType.ENUM_TYPE_FRIENDLY;
                go.SetActive(true);
                EnemyModelInfo ei = new EnemyModelInfo();
                ei.ModelObj = go;
                ei.ModelTrans = go.transform;
                ei.EnemyController = enemyComp;
                ei.Info = info;
                enemyComp.Init(ei);
                StoreEnemyInfo(info.bornPos, ei);
            });
        }

        /// <summary>
        /// 隐藏某个怪物
        /// </summary>
        /// <param name="info"></param>
        public void HideEnemy(EnemyModelInfo info)
        {
            // A null argument is ignored.
            if (info != null)
            {
                info.ModelObj.SetActive(false);
                // Parks the model at the off-screen spot LoadQModel uses, so a reused model starts
                // from there.
                info.ModelObj.transform.localPosition = new Vector3(10000f, -1.35f, 0f);
                // Dequeue removes the head of the first queue that holds the entry, checked in the
                // order up, down, left, right, so the entry itself is removed when it sits at that
                // head.
                if (m_UpQueue.Contains(info))
                {
                    m_UpQueue.Dequeue();
                }
                else if (m_DownQueue.Contains(info))
                {
                    m_DownQueue.Dequeue();
                }
                else if (m_LeftQueue.Contains(info))
                {
                    m_LeftQueue.Dequeue();
                }
                else if (m_RightQueue.Contains(info))
                {
                    m_RightQueue.Dequeue();
                }
            }
        }
        /// <summary>
        /// 隐藏所有怪物
        /// </summary>
        public void HideAllEnemy()
        {
            // Drains all four queues and deactivates each model, which frees it for reuse by its
            // pool. Unlike HideEnemy, this leaves the models at their current positions.
            while (m_UpQueue.Count > 0)
            {
                var info = m_UpQueue.Dequeue();
                if(info != null)
                {
                    info.ModelObj.SetActive(false);
                }
            }
            while (m_DownQueue.Count > 0)
            {
                var info = m_DownQueue.Dequeue();
                if (info != null)
                {
                    info.ModelObj.SetActive(false);
                }
            }
            while (m_LeftQueue.Count > 0)
            {
                var info = m_LeftQueue.Dequeue();
                if (info != null)
                {
                    info.ModelObj.SetActive(false);
                }
            }
            while (m_RightQueue.Count > 0)
            {
                var info = m_RightQueue.Dequeue();
                if (info != null)
                {
                    info.ModelObj.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 消灭所有四个方向的怪物
        /// </summary>
        /// <param name="isImmediately"></param>
        public void KillAllEnemy(bool isImmediately = false)
        {
            // isImmediately picks KillEnemyImmediately over EnemyBeKilled(null) for every
            // non-friendly entry; Exit passes true.
            KillOneDirectionEnemy(m_UpQueue, isImmediately);
            KillOneDirectionEnemy(m_DownQueue, isImmediately);
            KillOneDirectionEnemy(m_LeftQueue, isImmediately);
            KillOneDirectionEnemy(m_RightQueue, isImmediately);
        }
        /// <summary>
        /// 消灭某个队列中的怪物
        /// </summary>
        /// <param name="info"></param>
        private void KillOneDirectionEnemy(Queue<EnemyModelInfo> queue, bool isImmediately)
        {
            // Friendly entries (type 2) are set aside and put back after the loop in their
            // original order, so only enemies leave the queue, and null entries are dropped. For
            // example, a queue of gold, friendly A, diamond, friendly B ends as friendly A,
            // friendly B.
            var tmpQueue = new Queue<EnemyModelInfo>();
            while (queue.Count > 0)
            {
                var info = queue.Dequeue();
                if (info != null)
                {
                    if (info.Info.type == 2)
                    {
                        tmpQueue.Enqueue(info);
                    }
                    else
                    {
                        if (isImmediately)
                        {
                            info.EnemyController.KillEnemyImmediately();
                        }
                        else
                        {
                            info.EnemyController.EnemyBeKilled(null);
                        }
                    }
                }
            }
            while (tmpQueue.Count > 0)
            {
                // Refills the same queue object, so the field keeps referring to it.
                queue.Enqueue(tmpQueue.Dequeue());
            }
        }

        /// <summary>
        /// 停止所有怪物的运动
        /// </summary>
        public void StopAllEnemy()
        {
            StopOneDirectionEnemy(m_UpQueue);
            StopOneDirectionEnemy(m_DownQueue);
            StopOneDirectionEnemy(m_LeftQueue);
            StopOneDirectionEnemy(m_RightQueue);
        }
        /// <summary>
        /// 停止某个方向所有怪物的运动
        /// </summary>
        /// <param name="queue"></param>
        private void StopOneDirectionEnemy(Queue<EnemyModelInfo> queue)
        {
            // Enumerates without dequeuing, so every entry stays queued after its StopMove call.
            foreach (var item in queue)
            {
                item.EnemyController.StopMove();
            }
        }

        #region 积分奖励
        public void SetScoreAwardList(List<ScoreAwardInfo> awards)
        {
            // Each score's list is replaced by the incoming list as given, so a repeated score
            // keeps the last list passed in, and scores absent from awards keep their earlier
            // lists.
            for (int i = 0; i < awards.Count; ++i)
            {
                if (!m_ScoreAwardDic.ContainsKey(awards[i].score))
                {
                    m_ScoreAwardDic[awards[i].score] = new List<RetAward>();
                }
                m_ScoreAwardDic[awards[i].score] = awards[i].retAward;
            }
        }

        public Dictionary<int, List<RetAward>> GetScoreAwardList()
        {
            // Returns the live dictionary, so a caller's changes to it affect what GetScoreAward
            // returns.
            return m_ScoreAwardDic;
        }

        public List<RetAward> GetScoreAward(int score)
        {
            // Picks the list of the highest threshold that is not above score. For example, with
            // thresholds 100, 300 and 500, a score of 350 gives the 300 list and a score of 50
            // gives a new empty list. Because p starts at 0, thresholds of 0 or below are never
            // chosen.
            List<RetAward> l = new List<RetAward>();
            int p = 0;
            foreach (var item in m_ScoreAwardDic)
            {
                if (item.Key <= score && item.Key > p)
                {
                    p = item.Key;
                    l = item.Value;
                }
            }

            // When a threshold matches, the stored list itself is returned, not a copy.
            return l;
        }
        #endregion

    }

}
