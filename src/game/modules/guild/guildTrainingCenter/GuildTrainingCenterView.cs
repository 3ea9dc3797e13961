/*
 * Runs the guild training hall scene. Open loads the 3D map prefab and, on the first open only,
 * builds one hero-slot widget per SocietyTrainObj row. It then asks the server for training info
 * and passes each widget a TrainHeroData that pairs its config row with that slot's server item.
 * Paging moves the main camera between preset positions, either from the arrow buttons or from a
 * horizontal touch swipe read in Update; UI raycasts are switched off while the camera tweens.
 * Widget events open the join-training panel or run the unlock request, and a successful join or
 * unlock asks the server for the data again. Close destroys the scene, clears the widgets and
 * removes the event bus listener that Open adds.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.model;
using MsgPb;
using game.modules.guild;
using game.modules.vip;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using game.common.roleFactory;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using AssemblyCSharp;
using game.common;
using game.data;
namespace game.modules.guild.guildTrainingCenter
{
    /// <summary>
    /// 公会训练馆场景管理类
    /// </summary>
    public class GuildTrainingCenterView:ViewBase
    {
        /// <summary>
        /// 解锁挂机位置的返回类型
        /// </summary>
        private enum EUnlockAreaRetType
        {
            /// <summary>
            /// Values match the retcode of the unlock reply, which ReqUnlockAreaCallback casts to
            /// this enum; any other code falls to the default branch and gives no feedback.
            /// </summary>
            Success = 0,            //请求成功
            NoConfig = 1,           //未知格子信息Id
            NotEnoughLevel = 2,     //未满足位置解锁等级条件
            NotEnoughCurrency = 3,  //货币不足
        }
        /// <summary>
        /// 公会场景
        /// </summary>
        private GuildScene m_scene;
        /// <summary>
        /// 光照开关的变量
        /// </summary>
        private Light m_light;

        //------------样式节点----------
        [UIChild("comp_all")]
        private GameObject m_compAll;
        [UIChild("btn_gz")]
        private GameObject m_btnRule;                       //公会训练馆规则按钮
        [UIChild("btn_hyjs")]
        private GameObject m_btnMemeberAccelerate;          //加速训练界面按钮
        /// <summary>
        /// Template widget: Awake hides it and Open clones it once per config row, so only the
        /// clones are ever shown.
        /// </summary>
        [UIChild("single_model")]
        private WidgetSingleTrainingHero m_heroMode;
        [UIChild("Image_arrows_left")]
        private GameObject m_btnTurnLeft;                   //往左翻页按钮
        [UIChild("Image_arrows_right")]
        private GameObject m_btnTurnRight;                  //往右翻页按钮

        /// <summary>
        /// 当前页码
        /// </summary>
        private int m_currentPage;
        /// <summary>
        /// 当前页码
        /// </summary>
        public int CurrentPage
        {
            // The setter does not clamp; the turn handlers check the bounds against 0 and
            // GetMaxPage before changing the page.
            get { return m_currentPage; }
            set
            {
                m_currentPage = value;
            }
        }
        //相机移动的位置
        private List<Vector3[]> m_listCameraPosAndRotate = new List<Vector3[]>();
        /// <summary>
        /// 总的配置表信息
        /// </summary>
        private List<TrainHeroData> m_listTrainHeroDatas = new List<TrainHeroData>();
        /// <summary>
        /// 字典中存储Id和配置表对应的数据
        /// </summary>
        private Dictionary<int, TrainHeroData> m_dictTrainHeroDatas = new Dictionary<int, TrainHeroData>();
        /// <summary>
        /// 当前所有训练中角色的历史数据
        /// </summary>
        private List<ConsortiaTrainInfo> m_trainningHeros = new List<ConsortiaTrainInfo>();

        /// <summary>
        /// One clone per config row, in the same order as m_listTrainHeroDatas, so index i in both
        /// lists refers to the same slot.
        /// </summary>
        private List<WidgetSingleTrainingHero> m_listShowHeros = new List<WidgetSingleTrainingHero>();

        /// <summary>
        /// Used only by GetMaxPage to turn the slot count into a page count.
        /// </summary>
        private int ShowCount = 3;          //每次显示的英雄个数
        /// <summary>
        /// 是否第一进入该界面打开
        /// </summary>
        private bool m_isFirstOpen = true;
        /// <summary>
        /// 界面是否处于打开状态
        /// </summary>
        private bool m_isViewOpen = false;
        /// <summary>
        /// 第一次按下的位置
        /// </summary>
        private Vector2 m_firstPressPos = new Vector2();

        /// <summary>
        /// 误差值
        /// </summary>
        private float m_offsetX = 100;
        /// <summary>
        /// Resolves the UIChild fields, fills the per-page camera presets and hooks the four
        /// buttons.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            //初始化摄像机移动的位置
            m_listCameraPosAndRotate.Add(new Vector3[] { new Vector3(29, 10, 187), new Vector3(14, 90, 0) });
            // Each preset is {position, euler angles}, and the three differ only in z (187, 170,
            // 153), so each page slides the camera 17 units along z. MoveCamera indexes this list
            // by page, so it needs one entry for every page up to GetMaxPage.
            m_listCameraPosAndRotate.Add(new Vector3[] { new Vector3(29, 10, 170), new Vector3(14, 90, 0) });
            m_listCameraPosAndRotate.Add(new Vector3[] { new Vector3(29, 10, 153), new Vector3(14, 90, 0) });

            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;
            UIEventListener.Get(m_btnMemeberAccelerate).onClick = OnBtnMemberAccelerateClicked;
            UIEventListener.Get(m_btnTurnLeft).onClick = OnBtnTurnLeftClicked;
            UIEventListener.Get(m_btnTurnRight).onClick = OnBtnTurnRightClicked;
            m_heroMode.gameObject.SetActive(false);
        }

        bool m_isFirstPress = false;
        private bool m_isAction = false;
        /// <summary>
        /// Turns a horizontal touch drag into a page turn. The press start is recorded on Began,
        /// compared on Moved, and forgotten on Ended or Canceled.
        /// </summary>
        void Update()
        {
            // When the panel manager does not route 3D input to this module, for example while
            // another panel is on top, the press state is reset so a swipe cannot carry across
            // panels.
            if (!DOAUIPanelManager.Instance.Recieve3DMouseEvent(ModuleVoAssemble.guildTrainCenter))
            {
                m_isFirstPress = false;
                m_firstPressPos = Vector2.zero;
                return;
            }

            if (SuperGraphicRaycastScript.Instance.isOpen <= 0)
                return;
            // m_isAction is true while MoveCamera's tween runs, so swipes are ignored until the
            // camera settles.
            if (m_isAction)
                return;
            if (Input.touchCount > 0)
            {

                Touch touch = Input.GetTouch(0);

                if (touch.phase == TouchPhase.Began && !m_isFirstPress)
                {

                    // The start is read from Input.mousePosition, the same source the Moved check
                    // reads, so both ends of the swipe are measured the same way.
                    m_firstPressPos = Input.mousePosition;

                    m_isFirstPress = true;
                }

            }

            if (!m_isFirstPress)
                return;

            if (Input.touchCount > 0)
            {

                Touch touch2 = Input.GetTouch(0);

                if (touch2.phase == TouchPhase.Moved)
                {
                    Vector3 mousePos = Input.mousePosition;
                    // Example with m_offsetX 100: a press at x=300 dragged to x=410 gives +110, so
                    // the view goes to the previous page; dragged to x=190 it gives -110 and goes
                    // to the next page. MoveCamera clears m_isFirstPress, so one drag turns at
                    // most one page.
                    if (mousePos.x - m_firstPressPos.x >= m_offsetX)
                    {
                        OnBtnTurnLeftClicked(null);
                    }
                    else if (Input.mousePosition.x - m_firstPressPos.x < -m_offsetX)
                    {
                        OnBtnTurnRightClicked(null);
                    }
                }

            }

            if (Input.touchCount > 0)
            {
                Touch touch3 = Input.GetTouch(0);

                // Ending the touch clears the flag so that the next Began records a fresh start
                // point.
                if (touch3.phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    m_isFirstPress = false;
                }
            }
        }
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_isViewOpen = true;

            var sceneObj = StaticData.GetData<SceneObj>(1);

            // The load completes later in LoadSceneOk, which may run after Close; it checks
            // m_isViewOpen for that case.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Sociaty.prefab", LoadSceneOk, true);

            List<SocietyTrainObj> listObj = StaticData.GetList<SocietyTrainObj>();
            // Data and widgets are built on the first open only. A second pass would repeat
            // Dictionary.Add, which throws on a key it already holds, and for the same reason
            // config IDs must be unique.
            if (m_isFirstOpen)
            {

                m_isFirstOpen = false;


                for (int i = 0; i < listObj.Count; i++)
                {
                    TrainHeroData data = new TrainHeroData();
                    data.TrainObj = listObj[i];
                    m_listTrainHeroDatas.Add(data);
                    m_dictTrainHeroDatas.Add(listObj[i].ID, data);
                    WidgetSingleTrainingHero heroMode = GameObject.Instantiate(m_heroMode) as WidgetSingleTrainingHero;
                    heroMode.transform.SetParent(m_heroMode.transform.parent);
                    heroMode.transform.localScale = m_heroMode.transform.localScale;
                    // Clones are spaced 416 units apart horizontally from the template, in config
                    // order.
                    heroMode.transform.localPosition = new Vector3(m_heroMode.transform.localPosition.x + i * 416, m_heroMode.transform.localPosition.y);
                    heroMode.ReqUnlockArea += ReqUnlockAreaCallback;

                    m_listShowHeros.Add(heroMode);
                }
            }


            // Every open starts at page 0, which matches the camera preset that LoadSceneOk
            // applies.
            CurrentPage = 0;

            m_btnTurnLeft.SetActive(CurrentPage > 0);
            m_btnTurnRight.SetActive(CurrentPage < GetMaxPage());




            // Added on every Open and removed in Close, so the two calls must pair or the handler
            // would be added twice.
            EventBus.Instance.Add(WidgetSingleTrainingHero.HERO_CLICKED_CALL_BACK, OnHeroClickedCallback);

            // Indexes m_listShowHeros by the config count; this matches only because both lists
            // were built from the same config list on the first open.
            for (int j = 0; j < listObj.Count; j++)
            {

                m_listShowHeros[j].isUIOpen = true;
                m_listShowHeros[j].Init(listObj[j]);
            }
            // Init gives each widget its config row now; the server data reaches the widgets later
            // through Setup in the RefreshUI reply.
            RefreshUI();

            MoveCamera();
        }
        public override void Close()
        {
            base.Close();
            m_isViewOpen = false;
            if (m_scene != null)
            {
                Destroy(m_scene.gameObject);
                m_light = null;
            }

            for (int i = 0; i < m_listShowHeros.Count; i++)
            {
                m_listShowHeros[i].isUIOpen = false;
                m_listShowHeros[i].RemoveAll();
            }

            m_firstPressPos = Vector2.zero;

            EventBus.Instance.Remove(WidgetSingleTrainingHero.HERO_CLICKED_CALL_BACK, OnHeroClickedCallback);

        }
        /// <summary>
        /// Requests the hall state. On retcode 0 it first clears every slot's TrainInfo and then
        /// assigns reply items by id, so a slot missing from the reply ends up with a null
        /// TrainInfo. Retcode 1 shows an alert, and other non-zero codes return without changing
        /// anything.
        /// </summary>
        private void RefreshUI()
        {

            GuildDebug.LogClientNomal("请求公会训练馆数据");

            ReqConsortiaTrainInfo reqData = new ReqConsortiaTrainInfo();

            //发送请求
            GuildManager.Instance.ReqGuildTrainInfo(reqData, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("请求公会训练馆数据返回类型：retcode = " + retCallback.retcode);

                if (retCallback.retcode != 0)
                {
                    if (retCallback.retcode == 1)
                    {
                        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_56"));
                    }
                    return;
                }
                //初始化队长数据
                m_trainningHeros.Clear();
                for (int i = 0; i < m_listTrainHeroDatas.Count; i++)
                {
                    m_listTrainHeroDatas[i].TrainInfo = null;
                }

                for (int i = 0; i < retCallback.items.Count; i++)
                {
                    // Items whose id has no config row are logged and left out of the shared
                    // training list.
                    if (m_dictTrainHeroDatas.ContainsKey(retCallback.items[i].id))
                    {
                        m_dictTrainHeroDatas[retCallback.items[i].id].TrainInfo = retCallback.items[i];
                        m_trainningHeros.Add(retCallback.items[i]);
                    }
                    else
                    {
                        GuildDebug.LogError("解锁的位置信息错误：id = " + retCallback.items[i].id);
                    }
                }


                foreach (KeyValuePair<int, TrainHeroData> pair in m_dictTrainHeroDatas)
                {
                    // Every TrainHeroData gets the same list instance, so the Clear on the next
                    // refresh changes what every slot sees.
                    pair.Value.TrainningHeros = m_trainningHeros;
                }


                for (int i = 0; i < m_listShowHeros.Count; i++)
                {
                    // Guards the index in case there are more widgets than data rows, in which
                    // case the widget receives null.
                    m_listShowHeros[i].Setup(i < m_listTrainHeroDatas.Count ? m_listTrainHeroDatas[i] : null);
                }
            });
        }
        #region 摄像机和场景相关
        /// <summary>
        /// 移动摄像机
        /// </summary>
        private void MoveCamera()
        {

            // Blocks swipes, hides or shows the arrows for the new page, and turns raycasts off
            // under a named key. The tween callback reopens them with the same key after 0.5 s.
            m_isAction = true;

            m_isFirstPress = false;
            m_btnTurnLeft.SetActive(CurrentPage > 0);
            m_btnTurnRight.SetActive(CurrentPage < GetMaxPage());


            SuperGraphicRaycast.SetIsOpen(false, "Guild_Trainning_Scene_Move_Camera");

            CameraTool.CameraMove(Camera.main, 0.5f, m_listCameraPosAndRotate[m_currentPage][0], m_listCameraPosAndRotate[CurrentPage][1], 50, () =>
            {
                m_isAction = false;
                SuperGraphicRaycast.SetIsOpen(true, "Guild_Trainning_Scene_Move_Camera");
            });

        }
        /// <summary>
        /// 获取最大的页码
        /// </summary>
        private int GetMaxPage()
        {
            // Ceiling of count / 3, minus 1. With 7 rows, 7/3-1 = 1 and the remainder 1 raises it
            // to 2, so pages are 0 to 2. With 6 rows it is 1, and with 0 rows it is -1, so both
            // arrows stay hidden.
            int maxPage = m_listTrainHeroDatas.Count / ShowCount - 1;
            if (m_listTrainHeroDatas.Count % ShowCount > 0)
            {
                maxPage++;
            }

            return maxPage;
        }
        /// <summary>
        /// 加载场景完成
        /// </summary>
        private void LoadSceneOk(GameObject obj)
        {
            // The view closed before the prefab arrived, so the instance is thrown away.
            if (!m_isViewOpen)
            {
                Destroy(obj);
                return;
            }
            // A different scene instance loaded by an earlier open is destroyed so that only one
            // stays in use.
            if (m_scene != null && m_scene.gameObject != obj)
            {
                Destroy(m_scene.gameObject);
            }
            m_scene = obj.GetComponent<GuildScene>();
            m_scene.SetTrainCenterLight();
            // Snaps the camera to the page 0 preset with no tween, placing it to match CurrentPage
            // 0 set in Open.
            Camera.main.transform.position = m_listCameraPosAndRotate[0][0];
            Camera.main.transform.eulerAngles = m_listCameraPosAndRotate[0][1];
            m_scene.transform.position = new Vector3(167, 2.3f, 240);
            m_scene.transform.eulerAngles = new Vector3(0, 180, 0);
        }
        #endregion 摄像机和场景相关

        #region 按钮的处理
        /// <summary>
        /// 规则按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnRuleClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("规则按钮点击");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("UI_rule_train1");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }
        /// <summary>
        /// 成员加速按钮
        /// </summary>
        private void OnBtnMemberAccelerateClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildAccelerateFriendView, null);
        }
        /// <summary>
        /// 往左翻页
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnTurnLeftClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("向左翻页");
            // Page 0 is the lower bound; it returns early without sound so that swipes at the edge
            // do nothing.
            if (CurrentPage <= 0)
                return;
            SoundPlay.Instance.PlayEffectByID(35);
            CurrentPage--;
            MoveCamera();

        }
        /// <summary>
        /// 往右翻页
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnTurnRightClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("向右翻页");
            // GetMaxPage is the upper bound, the same value that controls the right arrow.
            if (CurrentPage >= GetMaxPage())
                return;
            SoundPlay.Instance.PlayEffectByID(35);
            CurrentPage++;
            MoveCamera();

        }
        /// <summary>
        /// 格子点击回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnHeroClickedCallback(SimpleEvent obj)
        {
            // Event data must hold the slot position as an int at index 0 and the list of training
            // infos at index 1, or these casts throw.
            TrainningSettledModel model = new TrainningSettledModel();
            model.TrainPosition = (int)obj.data[0];
            model.TrainningHeros = (List<ConsortiaTrainInfo>)obj.data[1];
            model.OnJoinTrainSuccess = OnJoinTrainSuccessCallback;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildTrainningSettledView, model);
        }
        /// <summary>
        /// 成功加入训练中的回调
        /// </summary>
        /// <param name="areaId">格子Id</param>
        /// <param name="heroId">英雄Id</param>
        private void OnJoinTrainSuccessCallback(int areaId, int heroId)
        {
            // The join panel was on top, so any press in progress is dropped before the data is
            // requested again.
            m_isFirstPress = false;
            RefreshUI();

        }
        #endregion


        /// <summary>
        /// 解锁位置请求回调
        /// </summary>
        /// <param name="data"></param>
        private void ReqUnlockAreaCallback(TrainHeroData data)
        {
            // Checks player level, VIP level and currency on the client before sending the
            // request; the reply's retcode covers the same three failures when the server rejects
            // it.
            SocietyTrainObj obj = data.TrainObj;
            //检查等级
            if (obj.room_unlock_playerlv > UserManager.Instance.UserInfo.level)
            {
                AlertPup.Instance().Alert((GuildTextConst.TrainningCenterText1));
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            //检查Vip等级
            if (obj.room_unlock_viplv > VipDataManager.Instance.VipLevel)
            {
                AlertPup.Instance().Alert((GuildTextConst.TrainningCenterText2));
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            //检查货币是否足够
            CurrencyType currency = (CurrencyType)int.Parse(obj.unlock_money[0]);
            // unlock_money holds two strings: element 0 is parsed as the currency type and element
            // 1 as the amount; int.Parse throws if either is not a number.
            int needNum = int.Parse(obj.unlock_money[1]);
            if (!GuildCommonUse.CheckCurrencyIsEnough(currency, needNum))
            {

                game.modules.Shop.ShopTool.CurrencyCountNotEnoughOperate(currency, game.modules.Shop.ShopTool.GetCurrencyCount(currency), needNum);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(60);
            GuildDebug.LogClientNomal("请求购买挂机位置");

            ReqConsortiaTrainPositionUnlock reqData = new ReqConsortiaTrainPositionUnlock();
            reqData.id = data.TrainObj.ID;

            GuildManager.Instance.ReqGuildTrainPositionUnlock(reqData, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("返回请求购买结果：retcode = " + retCallback.retcode);

                // Casts the server retcode to the enum; codes outside 0 to 3 reach default and
                // show nothing.
                switch ((EUnlockAreaRetType)retCallback.retcode)
                {
                    case EUnlockAreaRetType.Success:
                        {

                            AlertPup.Instance().Alert((GuildTextConst.TreanningCenterText3));
                            game.modules.phpcount.PhpCountManager.Instance.GuideTrainBuy(GuildManager.Instance.ID, data.TrainObj.ID, needNum);//公会指引-军团训练-挂机位解锁
                            // The extra cost report is sent only for spends in CT_TICKET.
                            if (currency == CurrencyType.CT_TICKET)
                            {
                                game.modules.phpcount.PhpCountManager.Instance.DiamondCost(18, needNum);
                            }
                            // Requests the hall data again so the newly unlocked slot is shown.
                            RefreshUI();

                        } break;
                    case EUnlockAreaRetType.NoConfig:
                        AlertPup.Instance().Alert((GuildTextConst.GuildNodeContributionCardText6));
                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                        break;
                    case EUnlockAreaRetType.NotEnoughLevel:
                        AlertPup.Instance().Alert((GuildTextConst.TrainningCenterText1));
                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                        break;
                    case EUnlockAreaRetType.NotEnoughCurrency:
                        {
                            // The NotEnoughCurrency case shows the currency shortage prompt.
                            game.modules.Shop.ShopTool.CurrencyCountNotEnoughOperate(currency, game.modules.Shop.ShopTool.GetCurrencyCount(currency), needNum);
                            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                        }
                        break;
                    default:
                        break;
                }
            });
        }
    }
}
