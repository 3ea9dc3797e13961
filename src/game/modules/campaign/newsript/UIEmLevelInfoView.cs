/*
 * Shows the detail panel for one level: its name, picture, stamina cost, earned stars and fixed
 * hint texts. It also starts a battle from the fight button. Open takes a LevelItemModel, caches
 * the level id and fills the view. The stamina cost turns red while the player's stamina is below
 * the cost, and it is re-checked on every MAIN_RESOURCE_CHANGE event. The fight button either
 * opens the add-stamina dialog or asks the server to enter the level. On success it records the
 * level and its current stars in CampaignDataManager, then opens the battle loading panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using AssemblyCSharp;
using MsgPb;
using utils;
using game.CsvObj;

namespace game.modules.campaign.newSript
{

    public class UIEmLevelInfoView : ViewBase
    {
        [UIChild("Text_level_name")]
        private Text _levelName;

        [UIChild("Text_level_vit_num")]
        private Text _costVit;

        [UIChild("Image_level_inset")]
        private GameObject _levelPicture;

        [UIChild("btn_level_zd")]
        private GameObject _fightBtn;

        [UIList("Image_level_star_", 1, 3)]
        private List<GameObject> _starList;

        [UIChild("Text_level_describe_1")]
        private Text _tip1;

        [UIChild("Text_level_describe_2")]
        private Text _tip2;

        [UIChild("Text_level_describe_3")]
        private Text _tip3;

        [UIChild("btn_close")]
        private GameObject _closeBtn;

        [UIChild("close")]
        private GameObject _allClose;

        private LevelItemModel _model;

        /// <summary>
        /// Cached from _model.levelObj.ID in Open. Both the stamina check and the enter request use
        /// it.
        /// </summary>
        private int _levelId;

        private CommonObj commonObj;

        private MsgPb.retMiss levelInfo;

        private void Awake()
        {
            // Fills the UIChild fields. The listeners and hint texts below depend on them.
            this.InitAllChildren();
            UIEventListener.Get(this._fightBtn).onClick = new Action<GameObject>(this.OnFightBtnClick);


            UIEventListener.Get(this._closeBtn).onClick = new Action<GameObject>(this.OnCloseBtnClick);
            UIEventListener.Get(this._allClose).onClick = new Action<GameObject>(this.OnCloseBtnClick);
            // Recolours the stamina cost whenever the player's resources change, so it stays
            // current while the panel is open.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.UpdateVitColor));
            // The three hint texts come from fixed keys and never depend on the level, so they are
            // set once here rather than in InitView.
            this._tip1.text = TextCsv.Load("UI_Fight_balance1", new object[0]);
            this._tip2.text = TextCsv.Load("UI_Fight_balance2", new object[0]);
            this._tip3.text = TextCsv.Load("UI_Fight_balance3", new object[0]);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        private void OnFightBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(13);
            // Stamina equal to the cost is enough. For example, with phy 5 and a cost of 6 the
            // add-stamina dialog opens and no request is sent. This check matches UpdateVitColor,
            // so the cost is shown red exactly when this branch is taken.
            if (UserManager.Instance.UserInfo.phy < StaticData.GetData<CustomeLevelObj>(this._levelId).level_consume)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog, null);
                return;
            }
            reqEntryMiss reqEntryMiss = new reqEntryMiss();
            reqEntryMiss.missid = this._levelId;
            DOAService.Instance.CallRemote<reqEntryMiss>(Command.REQ_ENTERY_MISS,
                                                         reqEntryMiss,
                                                         Command.RET_ENTRY_MISS,
                                                    (byte[] msg) =>
                                                    {
                                                        retEntryMiss retEntryMiss = ProtobufHelper.DeSerialize<retEntryMiss>(msg);
                                                        // Only retcode 0 leads anywhere. Any other reply is
                                                        // ignored with no message. The award data is stored
                                                        // before the loading panel opens.
                                                        if (retEntryMiss.retcode == 0)
                                                        {
                                                            EventBus.Instance.Dispatch("SetScrollValue");
                                                            CampaignDataManager.Instance.SetPreLevelAward(retEntryMiss);
                                                            game.modules.loading.BattleLoadingViewModel battleLoadingViewModel = new game.modules.loading.BattleLoadingViewModel();
                                                            battleLoadingViewModel.BattleType = BattleType.Pve;
                                                            battleLoadingViewModel.type = 0;
                                                            battleLoadingViewModel.levelObj = StaticData.GetData<CustomeLevelObj>(this._levelId);
                                                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, battleLoadingViewModel);
                                                            // Records which level was fought and the stars it
                                                            // had before the battle. Other code can read this
                                                            // from LastLevelData afterwards.
                                                            LevelInfoData levelInfoData = new LevelInfoData();
                                                            levelInfoData.LastBattleLevelId = this._levelId;
                                                            levelInfoData.lastStarNum = this._model.curStarNum;
                                                            CampaignDataManager.Instance.LastLevelData = levelInfoData;
                                                        }
                                                    });
        }

        public override void Open(PanelModelBase model)
        {
            this._model = (model as LevelItemModel);
            this._levelId = this._model.levelObj.ID;
            this.InitView();
            base.Open(model);
        }

        private void InitView()
        {
            TextureUtil.SetImageWithJpg(this._levelPicture.gameObject, this._model.levelObj.level_picture, GameUIPath.LevelMap, null);
            // The chapter id is taken modulo 100 for display. For example, chapter_id 203 with
            // level_index 5 gives "3-5 " followed by the localized level name.
            this._levelName.text = string.Format(this._model.levelObj.chapter_id % 100f + "-" + this._model.levelObj.level_index + " " + TextCsv.Load(this._model.levelObj.level_name, new object[0]), new object[0]);
            this._costVit.text = this._model.levelObj.level_consume.ToString();
            // Passing null runs the same colour check that the resource event triggers.
            this.UpdateVitColor(null);
            this.SetStar();
        }

        private void OnCloseBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.emLevelInfo);
        }

        private void SetStar()
        {
            // Shows the first curStarNum star images. For example, with 3 images and 2 stars,
            // images 0 and 1 are shown and image 2 is hidden. A value of 0 or less hides all of
            // them.
            for (int i = 0; i < this._starList.Count; i++)
            {
                if (i < this._model.curStarNum)
                {
                    this._starList[i].SetActive(true);
                } else
                {
                    this._starList[i].SetActive(false);
                }
            }
        }

        private void BattleOver()
        {
            // Reports the level as passed with star_num fixed at 3. The reply is deserialized only
            // to log its retcode.
            reqPassMiss reqPassMiss = new reqPassMiss();
            reqPassMiss.missid = this._model.levelObj.ID;
            SuperDebug.Log(this._model.levelObj.ID);
            reqPassMiss.star_num = 3;
            DOAService.Instance.CallRemote<reqPassMiss>(Command.REQ_PASS_MISS,
                                                        reqPassMiss,
                                                        Command.RET_PASS_MISS,
                                            (byte[] msg) =>
                                            {
                                                retPassMiss retPassMiss = ProtobufHelper.DeSerialize<retPassMiss>(msg);
                                                SuperDebug.Log(retPassMiss.retcode);
                                            });
        }

        private void UpdateVitColor(SimpleEvent se = null)
        {
            if (UserManager.Instance.UserInfo.phy >= this._model.levelObj.level_consume)
            {
                this._costVit.color = ColorConst.TextQualityWhite;
                return;
            }
            this._costVit.color = ColorConst.LackRed;
        }
    }
}
