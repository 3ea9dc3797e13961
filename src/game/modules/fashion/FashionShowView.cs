/*
 * Presents a newly obtained outfit in a 3D showcase. Open saves the main camera's transform and
 * clip settings, picks a backdrop level from the hero's aptitude, fills the texts, and loads a
 * scene prefab asynchronously. The load callback moves the camera, shows the matching backdrop and
 * calls InitRole. InitRole loads the hero model, plays its pose voice and "victory" animation, and
 * waits for "pose_stop". PoseStop sets m_canClose, which gates the close and share buttons. Close
 * puts the camera back and destroys the loaded scene.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.DrawCard;
using game.common;
using game.common.roleFactory;
using game.common.ui.events;
using game.modules.gamemain;
using game.modules.loading;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using game.modules.task;
using game.modules.battle;
using game.modules.bag;
using Assets.Scripts.lib.eventBus;
using game.modules.fashion;
using game.modules.equip;
using AssemblyCSharp;
using game.common.data;
using game.modules.guild;
using Assets.Scripts.lib.publicTools;


namespace game.modules.fashion
{
    public class FashionShowView : ViewBase
    {

        /// <summary>
        /// Hidden by Open and shown by PoseStop, so it appears only once the pose animation has
        /// finished.
        /// </summary>
        [UIChild("Text_finish_continue")]
        private GameObject _continueObj;


        /// <summary>
        /// 显示标题 比如  获得XXX
        /// </summary>
        [UIChild("Text_title")]
        private Text m_textTitle;

        /// <summary>
        /// 时装名字
        /// </summary>
        [UIChild("Text_name_sz")]
        private Text m_textFashionName;



        /// <summary>
        /// 时装有效时长
        /// </summary>
        [UIChild("Text_time")]
        private Text m_textUseTime;


        /// <summary>
        /// 屬于那個武將的
        /// </summary>
        [UIChild("Text_equip_hero_name")]
        private Text Text_equip_hero_name;



        /// <summary>
        /// 关闭按钮
        /// </summary>
        [UIChild("Image_click")]
        private GameObject m_btnClose;

        /// <summary>
        /// Set in Open. The close and share handlers read FashionData and CloseCallback from it, so
        /// they assume Open has already run.
        /// </summary>
        private FashionShowModel m_model;
        
        
        /// <summary>
        /// Share panel root. Open hides it, and the "ShareOk" bus event hides it again.
        /// </summary>
        [UIChild("Panel_share")] private GameObject _shareRoot;
        [UIChild("Image_wx")] private GameObject _wxBtn;
        [UIChild("Text_zs_num")] private Text _sharePrice;
        [UIChild("Image_pyq")] private GameObject _fqBtn;
        [UIChild("Text_fxcg")] private Text _shareInformation;

        private GameObject m_scene;

        /// <summary>
        /// Ranges from 0 to 5. Open derives it from hero aptitude, and 0 means no S_Map_Main_Show_
        /// backdrop gets activated.
        /// </summary>
        public int m_quailyIndex;

        public GameObject m_effectBg;
        public GameObject m_roleRoot;
        private GameObject m_role;

        /// <summary>
        /// False from Open until PoseStop. While false, close, chat share and friend share clicks
        /// are all ignored.
        /// </summary>
        private bool m_canClose;

        /// <summary>
        /// Main camera state captured in Open and written back in Close. The scene load callback
        /// overwrites the live camera between those two calls.
        /// </summary>
        private Vector3 m_cameraPos;
        private Quaternion m_cameraRot;
        private Vector3 m_cameraScale;
        private float m_cameraField;
        private float m_cameraFar;
        private float m_cameraNear;
        
        CommonObj _commonObj;
        
        /// <summary>
        /// Wires the click handlers and the "ShareOk" bus listener once per instance. It also
        /// caches CommonObj row 1, which Open reads for the share reward price.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(_wxBtn).onClick = OnChatClick;
            UIEventListener.Get(_fqBtn).onClick = OnFriendClick;
            EventBus.Instance.Add("ShareOk", ShareOk);
            _commonObj = StaticData.GetData<CommonObj>(1);
            _shareInformation.text = TextCsv.Load("share_tips");
        }

        private void ShareOk(SimpleEvent se)
        {
            _shareRoot.SetActive(false);
        }

        private void OnBtnCloseClicked(GameObject obj)
        {

            // Ignores clicks until the pose animation reports "pose_stop".
            if (!m_canClose)
                return;

            // The caller's callback runs before the alert is closed.
            if (m_model.CloseCallback != null)
                m_model.CloseCallback();

            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.fashionShowView);
        }
        
        /// <summary>
        /// Opens the share panel for chat, keyed by this outfit's FashionID. It does nothing until
        /// the pose has ended.
        /// </summary>
        private void OnChatClick(GameObject go)
        {
            if (m_canClose)
            {
                CardShareModel model = new CardShareModel();
                model.type = ShareType.Fashion;
                model.wxType = wxShareType.CHAT;
                model.fashionId = m_model.FashionData.FashionID;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shareView, model);
            }
        }

        /// <summary>
        /// Same as OnChatClick but with wxShareType.FRIEND.
        /// </summary>
        private void OnFriendClick(GameObject go)
        {
            if (m_canClose)
            {
                CardShareModel model = new CardShareModel();
                model.type = ShareType.Fashion;
                model.wxType = wxShareType.FRIEND;
                model.fashionId = m_model.FashionData.FashionID;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shareView, model);
            }
        }
      
        /// <summary>
        /// 初始化显示数据
        /// </summary>
        /// <param name="model"></param>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as FashionShowModel;
            // Reset on every Open because the same view instance can be opened again.
            m_canClose = false;

            // The snapshot must be taken before the load callback moves the camera. Otherwise
            // Close would restore the showcase pose instead of the previous one.
            Camera mainCamera = Camera.main;
            m_cameraPos = mainCamera.transform.localPosition;
            m_cameraRot = mainCamera.transform.localRotation;
            m_cameraScale = mainCamera.transform.localScale;
            m_cameraField = Camera.main.fieldOfView;
            m_cameraNear = Camera.main.nearClipPlane;
            m_cameraFar = Camera.main.farClipPlane;

            // 计算出显示下标
            HeroObj data = StaticData.GetData<HeroObj>(m_model.FashionData.HeroId);
            m_quailyIndex = 0;
            // Integer division picks the level. For example, aptitude 147 gives 14 and then index
            // 4, while aptitude 109 gives 10 and stays at 0.
            switch (data.aptitude / 10)
            {
                case 15:
                    m_quailyIndex = 5;
                    break;
                case 14:
                    m_quailyIndex = 4;
                    break;
                case 13:
                    m_quailyIndex = 3;
                    break;
                case 12:
                    m_quailyIndex = 2;
                    break;
                case 11:
                    m_quailyIndex = 1;
                    break;
            }

            m_textFashionName.text = m_model.FashionData.FashionName;

            if (m_model.FashionData.EndTime <= 0)
            {
                m_textTitle.text = GuildTextConst.FashionText2;
            }
            else
            {
                m_textTitle.text = GuildTextConst.FashionText3;
            }

            this.Text_equip_hero_name.text = m_model.FashionData.Name;
            // The duration line is visible only when a used item with positive fashion_time
            // exists. The shown value is fashion_time × Num, for example 7 × 3 = 21.
            this.m_textUseTime.gameObject.SetActive(m_model.UsedItem != null && m_model.UsedItem.fashion_time > 0);
            if (m_model.UsedItem != null && m_model.UsedItem.fashion_time > 0)
                this.m_textUseTime.text = string.Format(GuildTextConst.UserTime, m_model.UsedItem.fashion_time * m_model.Num);

            // The load finishes later. If the view has been disabled by then, the callback
            // destroys the loaded map and leaves the camera untouched.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_changjing_fashon.prefab",map =>
            {
                if (ModuleVoAssemble.fashionShowView.State == Assets.Scripts.lib.ioc.InstanceState.Disable)
                {
                    GameObject.Destroy(map);
                    return;
                }

                // Fixed showcase pose, FOV 30 and clip planes 0.3 to 1000, all undone by Close
                // from the saved values.
                mainCamera.transform.localPosition = new Vector3(0.01f, 1.17f, 4.44f);
                mainCamera.transform.localRotation = Quaternion.Euler(2.144f, 180f, 0f);
                mainCamera.transform.localScale = new Vector3(1f, 1f, 1f);

                CameraTool.SetCameraFieldOfView(Camera.main, 30.0f);
                Camera.main.nearClipPlane = 0.3f;
                Camera.main.farClipPlane = 1000f;

                m_scene = map;

                Animator sanim = PublicTools.FindChild(map, "S_Map_Show").GetComponent<Animator>();
                // Turns off the S_Map_Show animator, so a missing S_Map_Show child would throw
                // here.
                sanim.enabled = false;

                // 激活对应的Main,设置成对应的品质背景
                m_effectBg = null;
                // Activates only the child whose suffix equals m_quailyIndex and deactivates the
                // others. Children that aren't found are skipped, and index 0 leaves every
                // backdrop hidden with m_effectBg null.
                for (int i = 1; i <= 5; i++)
                {
                    GameObject go = PublicTools.FindChild(map, "S_Map_Main_Show_" + i);
                    if (go == null)
                        continue;

                    if (m_quailyIndex == i)
                    {
                        go.SetActive(true);
                        m_effectBg = go;
                    }
                    else
                    {
                        go.SetActive(false);
                    }
                }
                // Skipped if no backdrop matched.
                if (m_effectBg != null)
                    m_effectBg.SetActive(true);

                // Must be found before InitRole, because the role is parented under this node.
                m_roleRoot = PublicTools.FindChild(map, "S_juese");

                this.InitRole();
            }, true);

            // Shows element 1 of share_award as the share reward.
            _sharePrice.text = _commonObj.share_award[1].ToString();
            _shareRoot.SetActive(false);
            _continueObj.SetActive(false);
        }

        /// <summary>
        /// Loads the role model asynchronously. The role is parented under m_roleRoot first and the
        /// view state checked afterwards, so a role arriving after close is disposed rather than
        /// posed.
        /// </summary>
        private void InitRole()
        {
            RoleFactory.Instance.GetRole<MainRole>(m_model.FashionData.Model, AnimationClipType.main, (role) =>
            {
                m_role = role;
                m_role.transform.SetParent(m_roleRoot.transform, false);

                if (ModuleVoAssemble.fashionShowView.State == Assets.Scripts.lib.ioc.InstanceState.Disable)
                {
                    m_role.GetComponent<MainRole>().Dispose();
                }
                else
                {
                    SoundPlay.Instance.PlayAvgVoice(m_model.FashionData.PoseSound, AvgVoiceType.RoleVoice);
                    m_role.GetComponent<Animation>().Play("victory");
                    // The "pose_stop" event from the role is the only path to PoseStop, and so to
                    // enabling close and share.
                    SuperFunction.Instance.AddEventListener(m_role, "pose_stop", PoseStop);
                }

            }, false);
        }

        /// <summary>
        /// Switches the role to idle, then unlocks closing and shows the continue hint.
        /// </summary>
        private void PoseStop(SuperEvent se)
        {
            m_role.GetComponent<Animation>().CrossFade("idle");
            m_canClose = true;
            _continueObj.SetActive(true);
        }

        //返回上一个界面对应的场景
        public override void Close()
        {
            // Restores every camera value saved in Open and stops the role voice. Destroying
            // m_scene also removes the role, since the role sits under the scene's S_juese node.
            base.Close();

            Camera mainCamera = Camera.main;
            mainCamera.transform.localPosition = m_cameraPos;
            mainCamera.transform.localRotation = m_cameraRot;
            mainCamera.transform.localScale = m_cameraScale;

            CameraTool.SetCameraFieldOfViewReset(Camera.main, m_cameraField);
            Camera.main.nearClipPlane = m_cameraNear;
            Camera.main.farClipPlane = m_cameraFar;

            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.RoleVoice);
			if (m_scene != null)
			{
				GameObject.Destroy(m_scene);
			}
        }
    }



}
