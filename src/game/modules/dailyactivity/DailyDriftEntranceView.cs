/*
 * Drives the entrance panel of the daily drift activity. Open rebuilds the reward preview list
 * from the award table, keeping each item id once. The help and guide buttons open rule text and a
 * picture guide, and the ranking button requests rankings and opens the ranking panel with the
 * reply. Starting a run goes OnGoClick, then the difficulty select panel, then Fight,
 * RetSlideBegin and OpenLoadView. The begin reply is kept in _rs between the last two steps, and
 * the loading view then opens the drift panel with values taken from that reply.
 */
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules.guide;
using game.modules.loading;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;
using MsgPb;
using AssemblyCSharp;
using game.CsvObj;
namespace game.modules.DailyActivity
{
    public class DailyDriftEntranceView : ViewBase
    {
        [UIChildAttribute("Text_ycpd_tips_wz")]
        private Text Text_ycpd_tips_wz;
        [UIChildAttribute("btn_kstz")]
        private GameObject btn_kstz;
        [UIChildAttribute("btn_ph")]
        private GameObject btn_ph;
        [UIChildAttribute("Btn_question")]
        private GameObject Btn_question;
        [UIChildAttribute("Panel_item_list")]
        private SuperList _itemList;
        [UIChildAttribute("Button_jx")]
        private GameObject m_btnTeach;

        private DailyEmbattleModel model;

        /// <summary>
        /// Rebuilt on every Open from _itemDic and handed to the reward list.
        /// </summary>
        private List<ItemData> _dataList = new List<ItemData>();

        /// <summary>
        /// 是否第一次进入
        /// </summary>
        private bool _isFirst = true;

        /// <summary>
        /// Used as a set of reward item ids: only the keys matter and every value is 1, so an id
        /// listed under several awards appears once.
        /// </summary>
        private Dictionary<int, int> _itemDic = new Dictionary<int, int>();


        private void Awake()
        {
            // Must run before the listeners below, since it binds the button fields they use.
            this.InitAllChildren();

            Text_ycpd_tips_wz.text = TextCsv.Load("Auto_UIDailySlidePrefab_1"); ;
             

            UIEventListener.Get(btn_kstz).onClick = this.OnGoClick;
            UIEventListener.Get(btn_ph).onClick = this.OnRankingClick;
            UIEventListener.Get(this.Btn_question).onClick = this.OnQuestionClick;
            UIEventListener.Get(this.m_btnTeach).onClick = this.OnBtnTeachClicked;
        }

        void OnQuestionClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("rule_surfing_slide");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);

           
        }
        void OnBtnTeachClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_DRIF);
        }

        void OnRankingClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            //请求排行榜
            ReqSlideRank rsr = new ReqSlideRank();
            // The reply registered under RET_SLIDE_RANK is delivered as raw bytes to RetSlideRank.
            DOAService.Instance.CallRemote(Command.REQ_SLIDE_RANK, rsr, Command.RET_SLIDE_RANK, this.RetSlideRank);
        }

        private void RetSlideRank(byte[] obj)
        {
            DailyDriftRankingViewModel model = new DailyDriftRankingViewModel();
            // The parsed ranking reply travels to the ranking panel inside its view model.
            model.rsr = obj.DeSerialize<RetSlideRank>();
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.DailyDriftRanking, model);
        }

        void OnGoClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // With no info for activity type 4, isCanJoin stays false and the alert is shown;
            // otherwise joining needs join_times below the limit, e.g. 2 of 3 passes, 3 of 3 is
            // refused.
            ActivityInfoItem aitem = DailyActivityManager.Instance.GetActivityInfoByType(4);
            int join = DailyActivityManager.Instance.GetActivityLevelTime(DailyActivityType.DailyDrift);
            bool isCanJoin = false;
            if (aitem != null) {
                isCanJoin = aitem.join_times < join;
            }
            if (!isCanJoin) {
                AlertPup.Instance().AlertOfTextID("Tips_pool_time1");
                return;
            }
            DailySelectModel model = new DailySelectModel();
            // Fight runs only when the select panel invokes this action, after a difficulty has
            // been chosen.
            model.ClickAction = this.Fight;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivitySelect, model);
        }
        /// <summary>
        /// 战斗
        /// </summary>
        private void Fight()
        {
            ReqSlide rs = new ReqSlide();
            // The same CurDiffcultId is read again in OpenLoadView to pick the scene, so it must
            // not change between request and reply.
            rs.actid = DailyActivityManager.Instance.CurDiffcultId;
            DOAService.Instance.CallRemote(Command.REQ_SLIDE_BEGIN, rs, Command.RET_SLIDE_BEGIN, this.RetSlideBegin);
        }

        private RetSlide _rs;

        private void RetSlideBegin(byte[] obj)
        {
            // Kept in a field because OpenLoadView reads max_mine and max_symtem from it after
            // this method decides to load.
            _rs = obj.DeSerialize<RetSlide>();
            // Code 0 starts loading; codes 1 to 4 each show their own alert text; any other code
            // does nothing.
            if (_rs.retcode == 0)
            {
                //刷新外面的时间
                EventBus.Instance.Dispatch("UpdateCdTime");
                OpenLoadView();
            }
            else if (_rs.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_1");
            }
            else if (_rs.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_3");
            }
            else if (_rs.retcode == 3)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_4");
            }
            else if (_rs.retcode == 4)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_2");
            }
        }

        public override void Open(PanelModelBase model)
        {
            // Open can run more than once, so both collections are cleared first to avoid stacking
            // duplicate reward entries.
            _dataList.Clear();
            _itemDic.Clear();

            List<DailyDriftAwardObj> awardList = StaticData.GetList<DailyDriftAwardObj>();

            for (var i = 0; i < awardList.Count; i++)
            {
                for (var j = 0; j < awardList[i].active_point_award.Length; j++)
                {
                    // Each award string is split on '%' and only its first field is used, parsed
                    // as the item id; e.g. "1001%5" gives 1001. A non-numeric first field makes
                    // int.Parse throw.
                    var temp = awardList[i].active_point_award[j].Split('%');
                    // Indexer assignment instead of Add, so a repeated id overwrites instead of
                    // throwing.
                    _itemDic[int.Parse(temp[0])] = 1;
                }
            }

            foreach (var item in _itemDic)
            {
                var itemData = new ItemData(item.Key);
                _dataList.Add(itemData);
            }

            // The list is given its cell type before data is set.
            _itemList.Init<ItemCell>();
            _itemList.SetData(_dataList);

            base.Open(model);

            // Opens the drift picture guide automatically until guide 3 is reported as shown; the
            // teach button opens it at any time.
            if (!UIPictureGuideManager.Instance.IsShowed(3))
            {
                UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_DRIF);
            }
        }


        /// <summary>
        /// 强制加载场景
        /// </summary>
        private void OpenLoadView()
        {
            // The model row supplies the character prefab and its first attack animation
            // controller; the drift row for the current difficulty supplies the scene prefab name.
            ModelObj modelData = StaticData.GetData<ModelObj>(6003);
             int actid =  DailyActivityManager.Instance.CurDiffcultId;
             DailyDriftObj data = StaticData.GetData<DailyDriftObj>(actid);

            // Every path listed here is passed to the loading view to be loaded before the drift
            // panel opens.
            List<string> loadPath = new List<string>();
            loadPath.Add("Assets/Prefabs/map/" + data.scene_name + ".prefab");
            loadPath.Add("Assets/Prefabs/Characters/" + modelData.name + ".prefab");
            loadPath.Add("Assets/Prefabs/AnimatorController/" + modelData.attack_anim[0]+ ".controller");
            loadPath.Add("Assets/Prefabs/Characters/SlideContainerPrefab.prefab");
            loadPath.Add("Assets/Prefabs/Effect/map/eff_pool_splash_left.prefab");
            loadPath.Add("Assets/Prefabs/Effect/map/eff_pool_splash_right.prefab");
            loadPath.Add("Assets/Prefabs/Effect/map/eff_pool_splash_behind.prefab");
            loadPath.Add("Assets/Prefabs/Effect/map/eff_pool_spray_left.prefab");
            loadPath.Add("Assets/Prefabs/Effect/map/eff_pool_spray_right.prefab");
            loadPath.Add("Assets/Prefabs/Effect/sence/eff_pool_water.prefab");
            // Adds the three opening camera clips, numbered 1 through 3.
            for (int i = 1; i <= 3; i++)
            {
                loadPath.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_opening_" + i + ".anim");
            }

            loadPath.Add("Assets/Prefabs/Effect/ui/eff_qte_buttonNew.prefab");
            loadPath.Add("Assets/Prefabs/Effect/ui/eff_qte_born.prefab");
            loadPath.Add("Assets/Prefabs/Effect/ui/eff_qte_evaluation.prefab");
            loadPath.Add("Assets/Prefabs/Effect/ui/eff_pool_camera_spray.prefab");
            loadPath.Add("Assets/Prefabs/Effect/ui/eff_pool_camera_speedline_start.prefab");
            loadPath.Add("Assets/Prefabs/Effect/ui/eff_pool_camera_speedline_end.prefab");
            loadPath.Add("Assets/Prefabs/Effect/ui/eff_ui_ycpd_readygo.prefab");
            loadPath.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_fallwater.anim");
            loadPath.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_fallwatervictory.anim");
            DailyDriftViewModel model = new DailyDriftViewModel();

            // Only reached from RetSlideBegin after a zero retcode, so _rs holds the reply of the
            // latest begin request.
            model.MaxMine = _rs.max_mine;
            model.MaxSymtem = _rs.max_symtem;
            UILoadingModel lModel = new UILoadingModel();
            lModel.LoadPathAndName = loadPath;
            // The loading view opens the drift panel with this model once the listed assets are
            // loaded.
            lModel.openPanelVO = ModuleVoAssemble.DailyDrift;
            lModel.openPanelModel = model;
            lModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.Surfing;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiLoadingView, lModel);

         }

        public override void Close()
        {
            base.Close();
        }
    }
}
