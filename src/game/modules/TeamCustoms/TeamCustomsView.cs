/*
 * Drives the team clone panel: a rotatable 3D model of the stage hero over a loaded background
 * scene, the five member slots, the player's own progress out of 3 and the bonus reward. Awake
 * builds the five hero slot views and the reward item, wires the buttons and the drag area, and
 * subscribes to team, hero and join updates on the event bus that rerun the refresh methods. Open
 * reads the stage hero from the manager's team data, starts the async loads of the role model and
 * scene, fills every text and starts the manager's timed team update. Close stops that update and
 * destroys what was loaded, and both load callbacks destroy their result if the panel has already
 * closed.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;
using game.common.manager;
using game.common.roleFactory;
using game.modules.fashion;
using game.modules.gamemain;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;
using game.common.info.data;

namespace game.modules.TeamCustoms
{
    public class TeamCustomsView : ViewBase
    {
        #region UI

        [UIChild("Panel_jzksjr")] private GameObject Panel_jzksjr;
        [UIChild("Image_jzksjr_frame2")] private GameObject Image_jzksjr_frame2;
        [UIChild("Image_gou")] private GameObject Image_gou;
        [UIChild("Btn_tcdw")] private GameObject Btn_tcdw;
        [UIChild("Btn_kszd")] private GameObject Btn_kszd;
        [UIChild("Btn_ghyq")] private GameObject Btn_ghyq;
        [UIChild("Btn_sjyq")] private GameObject Btn_sjyq;
        [UIChild("Panel_award")] private GameObject Panel_award;
        [UIChild("Text_wancheng")] private GameObject Text_wancheng;
        [UIChild("Panel_btn")] private GameObject Panel_btn;
        [UIChild("mouse_image")] private GameObject mouse_image;
        [UIChild("Text_yy_num2")] private Text Text_yy_num2;
        [UIChild("Text_yy_num")] private Text Text_yy_num;
        [UIChild("Text_yxmz")] private Text Text_yxmz;
        [UIChild("Text_tzyx")] private Text Text_tzyx;
        [UIChild("Text_yxt")] private Text Text_yxt;
        [UIChild("Text_tzcs")] private Text Text_tzcs;
        [UIChild("Text_tzwq")] private Text Text_tzwq;
        [UIChild("Text_dwmz")] private Text Text_dwmz;
        [UIChild("Text_dwsl")] private Text Text_dwsl;
        [UIChild("Image_tongzhi_icon")] private GameObject Image_tongzhi_icon;
        /// <summary>
        /// Five slot anchors; Awake parents one TeamCustomsHeroView into each by index.
        /// </summary>
        [UIList("Pane_icon", 1, 5)] private List<GameObject> _heroHeadList;


        #endregion

        private Vector3 _rotRole = new Vector3(0, 180, 0);
        /// <summary>
        /// Yaw at the start of a drag; replaced by the configured yaw when a role loads and by the
        /// current yaw on each press.
        /// </summary>
        private float _startRotationY = 191.81f;
        private game.modules.gamemain.UIRole _curRole;

        private bool _mouseIsDown;
        private float _mouseDownX;

        private GameObject _heroBgScene;

        /// <summary>
        /// Angles applied while dragging; only y is changed, so dragging also sets x to 4.9 and z
        /// to 359.5.
        /// </summary>
        private Vector3 _nowRoleRotation = new Vector3(4.9f, 170.76f, 359.5f);
        private TeamCustomsHeroView[] _teamCustomsHeroViews;

        public HeroObj _heroObj;
        private UIItem _awardItem;
        /// <summary>
        /// Highlight colour for the progress line that matches the current finish count.
        /// </summary>
        Color OrColor = new Color(0.95f, 0.8f, 0.2f);

        /// <summary>
        /// Buff effect kept across refreshes: loaded once, then only moved to the current role.
        /// </summary>
        private GameObject eff_rzr_buff;
        void Awake()
        {
            this.InitAllChildren();
            _teamCustomsHeroViews = new TeamCustomsHeroView[5];
            for (int i = 0; i < 5; i++)
            {
                _teamCustomsHeroViews[i] =
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UICloneHeroItemPrefabNew.prefab", null, true)
                        .AddComponent<TeamCustomsHeroView>();
                _teamCustomsHeroViews[i].gameObject.transform.SetParent(_heroHeadList[i].transform, false);
            }

            _awardItem = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true)
                .GetComponent<UIItem>();

            _awardItem.transform.SetParent(Image_tongzhi_icon.transform, false);

            UIEventListener.Get(this.mouse_image).onDown = OnDownMouseImage;
            UIEventListener.Get(this.mouse_image).onUp = OnUpMouseImage;
            UIEventListener.Get(this.Btn_ghyq).onClick = OnSocietyClick;
            UIEventListener.Get(this.Btn_sjyq).onClick = OnWorldClick;
            UIEventListener.Get(this.Btn_tcdw).onClick = OnExitClick;
            UIEventListener.Get(this.Btn_kszd).onClick = OnStartBattleClick;
            UIEventListener.Get(this.Image_jzksjr_frame2).onClick = OnAddClick;

            // Team and hero updates redraw everything except the role model; join updates only
            // redraw the joined check mark.
            EventBus.Instance.Add("update_team_event", CallHeroBack);
            EventBus.Instance.Add("update_hero_event", CallHeroBack);
            EventBus.Instance.Add("update_join_event", CallJoinBack);
        }

        private void CallJoinBack(SimpleEvent obj)
        {
            RefreshJoin();
        }

        private void CallHeroBack(SimpleEvent simpleEvent)
        {
            RefreshDec();
            RefreshHeroItem();
            RefreshAward();
            RefreshJoin();
        }

        private void OnAddClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            
            TeamCustomsManager.Instance.SetJoinTeam();
        }

        private void OnStartBattleClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Starting is allowed only while the player's own team user is not finished; otherwise
            // a tip text is shown.
            if (!TeamCustomsManager.Instance.CheckIsFinish(TeamCustomsManager.Instance.GetMineTeamuser()))
            {
                TeamCustomsManager.Instance.StartBattle();
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_22");
            }
        }

        private void OnExitClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            
            // Quitting is refused with a tip while HasPlan is true.
            if (TeamCustomsManager.Instance.HasPlan())
            {
                AlertPup.Instance().AlertOfTextID("Tips_clone_5");
            }
            else
            {
                TeamCustomsManager.Instance.QuitTeam();
            }
        }

        private void OnWorldClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            
            var alert = string.Empty;
            // The invite panel opens only if the world chat channel can send now; otherwise the
            // reason returned by CheckIsCanSend is shown. InviteTarget 1 marks world chat.
            if (!ChatDataManager.Instance.CheckIsCanSend(ChatChannelType.CHAT_CHANNEL_WORLD, out alert))
            {
                AlertPup.Instance().Alert(alert);
                return;
            }
            var model = new TeamCustomsInviteViewModel();
            model.InviteTarget = 1;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamCustomsInviteView, model);
        }

        private void OnSocietyClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            
            var alert = string.Empty;
            // Same check on the consortia channel; InviteTarget 2 marks that channel.
            if (!ChatDataManager.Instance.CheckIsCanSend(ChatChannelType.CHAT_CHANNEL_CONSORTIA, out alert))
            {
                AlertPup.Instance().Alert(alert);
                return;
            }
            var model = new TeamCustomsInviteViewModel();
            model.InviteTarget = 2;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamCustomsInviteView, model);
        }

        // Update is called once per frame
        void Update()
        {
            if (_mouseIsDown)
            {
                float x = Input.mousePosition.x;
                var fDis = x - this._mouseDownX;
                if (_curRole != null)
                {
                    // Yaw follows the horizontal drag distance at 0.8 degrees per pixel, against
                    // the drag direction: starting from 180, moving 100 pixels right gives 100.
                    this._nowRoleRotation.y = this._startRotationY - fDis * 0.8f;
                    _curRole.transform.eulerAngles = this._nowRoleRotation;
                }
            }
        }

        void OnDownMouseImage(GameObject go)
        {
            _mouseDownX = Input.mousePosition.x;
            // Capturing the current yaw makes each drag continue from where the last one left off.
            if (_curRole != null)
                _startRotationY = _curRole.transform.eulerAngles.y;
            this._mouseIsDown = true;
        }

        void OnUpMouseImage(GameObject go)
        {
            this._mouseIsDown = false;
        }

        private void RefreshUi()
        {
            Action<game.modules.gamemain.UIRole> callBackLoad = (go) =>
            {
                // The role loads asynchronously; if the panel closed meanwhile, the model is
                // destroyed and nothing else is touched.
                if (ModuleVoAssemble.teamCustomsView.State == PanelState.CLOSE)
                {
                    Destroy(go);
                    return;
                }

                // A role from an earlier refresh is disposed before the new one takes its place.
                if (_curRole != null)
                {
                    _curRole.Dispose();
                    _curRole = null;
                }
                _curRole = go;
                var camerObj = StaticData.GetData<HeroCameraObj>(_heroObj.ID);
                // hero_clone_station holds nine values: position at 0 to 2, rotation at 3 to 5,
                // and scale at 6 to 8.
                float[] station = camerObj.hero_clone_station;
                Vector3 pos = new Vector3(station[0], station[1], station[2]);
                Vector3 rot = new Vector3(station[3], station[4], station[5]);
                Vector3 scale = new Vector3(station[6], station[7], station[8]);
                _rotRole.Set(rot.x, rot.y, rot.z);
                // Resets the drag base to the configured yaw, so the first drag starts from it.
                _startRotationY = rot.y;

                _curRole.transform.position = pos;
                _curRole.transform.eulerAngles = rot;
                _curRole.transform.localScale = scale;
                _curRole.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                _curRole.heroObjConfigId = _heroObj.ID;
                _curRole.initMyselfEffect();


                // The buff effect is loaded only once, and its callback reads _curRole when it
                // fires; later refreshes just move the existing effect.
                if (eff_rzr_buff == null)
                {
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/buff/eff_rzr_buff.prefab", (GameObject effGo) =>
                    {
                        eff_rzr_buff = effGo;
                        eff_rzr_buff.transform.position = _curRole.transform.position;
                    },true, true);
                }
                else
                {
                    eff_rzr_buff.transform.position = _curRole.transform.position;
                }
            };

            FashionData defuau01 = FashionTools.GetHeroDefaultFashionFromConfig(_heroObj.ID);
            RoleFactory.Instance.GetUIRole(defuau01.Model, callBackLoad);

            // The join frame shows only when CheckIsCaptain is true.
            Panel_jzksjr.SetActive(TeamCustomsManager.Instance.CheckIsCaptain());

            Text_yxmz.text = defuau01.Name;
        }

        private void RefreshDec()
        {
            // finish is the player's own progress: 0 highlights Text_yxt, 1 highlights Text_tzcs,
            // and 2 or 3 highlights Text_tzwq; the others stay white.
            Text_yxt.color = TeamCustomsManager.Instance.GetMineTeamuser().finish != 0 ? Color.white : OrColor;
            Text_tzcs.color = TeamCustomsManager.Instance.GetMineTeamuser().finish != 1 ? Color.white : OrColor;
            Text_tzwq.color = TeamCustomsManager.Instance.GetMineTeamuser().finish != 2 &&
                              TeamCustomsManager.Instance.GetMineTeamuser().finish != 3
                ? Color.white
                : OrColor;

            Text_tzyx.text = TextCsv.Load("Auto_UIClone2Prefab_2",
                (TeamCustomsManager.Instance.GetMineTeamuser().finish).ToString() + "/" + 3);

            // At 3 of 3, the finished text replaces the button panel.
            if (TeamCustomsManager.Instance.GetMineTeamuser().finish == 3)
            {
                Text_wancheng.SetActive(true);
                Panel_btn.SetActive(false);
            }
            else
            {
                Text_wancheng.SetActive(false);
                Panel_btn.SetActive(true);
            }
        }

        private void RefreshHeroItem()
        {
            // Text_dwmz takes the first user's name through a text template, and the count line
            // reads as users out of 5.
            Text_dwmz.text = TextCsv.Load("Auto_UIClone2Prefab_6",
                TeamCustomsManager.Instance.RetTeamCloneData.users[0].name);
            Text_dwsl.text = TextCsv.Load("Auto_UIClone2Prefab_9",
                TeamCustomsManager.Instance.RetTeamCloneData.users.Count.ToString() + "/" + 5);
            // Slots past the user count get null; with 3 users, for example, slots 3 and 4 are
            // cleared.
            for (int i = 0; i < 5; i++)
            {
                _teamCustomsHeroViews[i].SetHeroData(
                    TeamCustomsManager.Instance.RetTeamCloneData.users.Count <= i
                        ? null
                        : TeamCustomsManager.Instance.RetTeamCloneData.users[i], i);
            }
        }

        private void RefreshAward()
        {
            Panel_award.SetActive(true);
            int finishNum = TeamCustomsManager.Instance.GetFinishNum();


            // The reward icon is the stage hero's fragment item with count 0; the number shown
            // next to it is the team's finish count.
            _awardItem.SetItemInfo(new ItemData(
                StaticData.GetData<HeroObj>(TeamCustomsManager.Instance.RetTeamCloneData.cur_stage).fragment_id, 0));
            Text_yy_num.text = finishNum.ToString();
            int bonusNum = 0;
            // Bonuses stack: with a Clone_3 of 10 and a Clone_5 of 20, 4 finishes show x10, 5 or
            // more show x30, and fewer than 3 show x0.
            if (finishNum >= 3)
            {
                bonusNum += StaticData.GetData<CommonObj>(1).Clone_3;
            }

            if (finishNum >= 5)
            {
                bonusNum += StaticData.GetData<CommonObj>(1).Clone_5;
            }

            Text_yy_num2.text = "x" + bonusNum;
        }

        public void RefreshJoin()
        {
            Image_gou.SetActive(TeamCustomsManager.Instance.CheckIsJoin());
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
            // _heroObj must be set before RefreshUi, which reads its ID in both the fashion lookup
            // and the load callback.
            _heroObj = StaticData.GetData<HeroObj>(TeamCustomsManager.Instance.RetTeamCloneData.cur_stage);
            RefreshUi();
            InitScene();
            this.RefreshDec();
            this.RefreshHeroItem();
            this.RefreshAward();
            this.RefreshJoin();

            // Paired with UnTimeUpdateTeam in Close.
            TeamCustomsManager.Instance.TimeUpdateTeam();
        }

        public override void Close()
        {
            // Disposes or destroys the role, scene and buff effect, so a reopen starts from
            // nothing.
            TeamCustomsManager.Instance.UnTimeUpdateTeam();
            if (_curRole != null)
            {
                _curRole.Dispose();
                _curRole = null;
            }

            if (_heroBgScene != null)
            {
                Destroy(_heroBgScene);
                _heroBgScene = null;
            }

            if (eff_rzr_buff != null)
            {
                Destroy(eff_rzr_buff);
                eff_rzr_buff = null;
            }
        }

        private void InitScene()
        {
            // The background scene comes from scene config 400201, and its scene_path is turned
            // into a prefab path under Assets/Prefabs/map.
            var sceneObj = StaticData.GetData<SceneObj>(400201);
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + sceneObj.scene_path + ".prefab",
                LoadSceneOk, true);
        }

        private void LoadSceneOk(GameObject go)
        {
            // Same closed-panel guard as the role load.
            if (ModuleVoAssemble.teamCustomsView.State == PanelState.CLOSE)
            {
                Destroy(go);
                return;
            }

            _heroBgScene = go;
            SetMainCamera();
        }

        void SetMainCamera()
        {
            // Sets a fixed camera pose and a field of view of 20 to frame the clone scene; skipped
            // when there is no main camera.
            if (Camera.main != null)
            {
                Camera.main.transform.position = new Vector3(6.65f, 1.85f, 3.3f);
                Camera.main.transform.eulerAngles = new Vector3(4.306f, 7.9f, 1.678f);
                // ReSharper disable once Unity.MethodNameNotMeaningful
                AssemblyCSharp.CameraTool.SetCameraFieldOfView(Camera.main, 20);
            }
        }
    }
}
