using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.common;
using game.modules.materialartstudy;
using game.common.ui.events;
using game.CsvObj;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.materialArtStudy
{
    /// <summary>
    /// The martial-art study panel (UIWuStudynewNew, ModuleVoAssemble.MaterilArtSutdy). It lists the studies
    /// MartialArtManager holds in server order; a MartialArtModel selects the study of its Type first. An open
    /// study shows one row per configured attribute with its saved value and the pending trial value; a locked
    /// one shows its unlock conditions, and its unlock button once they are met and it is the first locked one.
    /// A study is tried once or ten times for corps_study_consume row 1's cost a try; the server pushes the tries'
    /// values (ResponseTemporaryMartialArtsData: one value an attribute a try, the tries one after another). One
    /// try shows on the attribute rows; ten show one row a try (UIMartialTenDataItem), whose kept rows add up on
    /// the compare rows (UIMaritialTenAllDataItem); save keeps the try, or the kept tries.
    /// </summary>
    public class UIMartialArtStudyView : ViewBase
    {
        [UIChild("ScrollView_wx")]
        private SuperList _studyList;

        [UIChild("Text_title")]
        private Text _titleText;

        [UIChild("Panel_power")]
        private GameObject _powerPanel;

        [UIList("Panel_sx", 1, 5)]
        private List<UIMartialArtPowerItem> _powerItems;

        [UIChild("Panel_lock")]
        private GameObject _lockPanel;

        [UIList("Panel_tj", 1, 4)]
        private List<UIMartialArtLockItem> _lockItems;

        [UIChild("Btn_close")]
        private GameObject _closeBtn;

        [UIChild("Btn_study")]
        private GameObject _studyBtn;

        [UIChild("Btn_study_ten")]
        private GameObject _studyTenBtn;

        [UIChild("Btn_save")]
        private GameObject _saveBtn;

        [UIChild("Btn_unlock")]
        private GameObject _unlockBtn;

        [UIChild("Panel_ten")]
        private GameObject _tenPanel;

        [UIList("Panel_ten_", 1, 10)]
        private List<UIMartialTenDataItem> _tenItems;

        [UIList("Panel_jg", 1, 5)]
        private List<UIMaritialTenAllDataItem> _tenAllItems;

        private int _curIndex = -1;

        void Awake()
        {
            this.InitAllChildren();
            _studyList.Init<UIMartialArtStudyLockItem>();
            _studyList.CellClickIndexHandle = ShowStudy;
            UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
            UIEventListener.Get(_studyBtn).onClick = go => Study(1);
            UIEventListener.Get(_studyTenBtn).onClick = go => Study(10);
            UIEventListener.Get(_saveBtn).onClick = OnSaveClick;
            UIEventListener.Get(_unlockBtn).onClick = OnUnlockClick;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            EventBus.Instance.Add(MaterialArtData.UpdateTenAllDataView, OnTenSelected);
            List<MaterialArtItemData> items = MartialArtManager.Instance.MaterialArtItemList;
            _studyList.SetData(items);
            MartialArtModel artModel = model as MartialArtModel;
            int index = artModel != null ? (int)artModel.Type : 0;
            if (index >= items.Count)
            {
                index = items.Count - 1;
            }
            if (index >= 0)
            {
                _studyList.SetSelectedIndex(index, false);
                ShowStudy(index);
            }
        }

        /// <summary>
        /// Shows the study at index: its attribute rows when it is open (the saved list is asked of the server
        /// when none is cached), else its unlock conditions.
        /// </summary>
        private void ShowStudy(int index)
        {
            _curIndex = index;
            MaterialArtItemData item = MartialArtManager.Instance.MaterialArtItemList[index];
            CorpsStudyStageObj stage = StaticData.GetData<CorpsStudyStageObj>((int)item.ItemId);
            _titleText.text = TextCsv.Load(stage.corps_title);
            _powerPanel.SetActive(item.curIsOpen);
            _lockPanel.SetActive(!item.curIsOpen);
            if (item.curIsOpen)
            {
                MartialArtManager.Instance.GetMaterialArtData(item.ItemId, (dataList) =>
                {
                    // A reply that comes after another study was chosen is not shown.
                    if (_curIndex == index)
                    {
                        ShowPowers(item.ItemId, stage, dataList);
                    }
                });
            }
            else
            {
                ShowLocks(stage);
            }
        }

        private void ShowPowers(uint id, CorpsStudyStageObj stage, List<FightTeamScourProperty> dataList)
        {
            List<FightTeamScourProperty> tempList = MartialArtManager.Instance.GetTemporaryData(id);
            int tries = tempList == null ? 0 : tempList.Count / stage.stage_pro.Length;
            _saveBtn.SetActive(tries > 0);
            _tenPanel.SetActive(tries > 1);
            for (int i = 0; i < _tenItems.Count; i++)
            {
                _tenItems[i].gameObject.SetActive(i < tries && tries > 1);
                if (i < tries && tries > 1)
                {
                    _tenItems[i].SetData(tempList.GetRange(i * stage.stage_pro.Length, stage.stage_pro.Length), false, (int)id, i);
                }
            }
            if (tries > 1)
            {
                OnTenSelected(null);
                tempList = null;
            }
            for (int i = 0; i < _powerItems.Count; i++)
            {
                bool shown = i < stage.stage_pro.Length;
                _powerItems[i].gameObject.SetActive(shown);
                if (shown)
                {
                    uint type = Convert.ToUInt32(stage.stage_pro[i].Split('%')[0]);
                    FightTeamScourProperty saved = FindByType(dataList, type);
                    if (saved == null)
                    {
                        saved = new FightTeamScourProperty();
                        saved.type = type;
                    }
                    _powerItems[i].SetData(saved, FindByType(tempList, type), i, id);
                }
            }
        }

        /// <summary>
        /// The conditions are numbered as MartialArtManager counts them: level, hero count, heroes of a
        /// quality, a cleared stage, each only when configured.
        /// </summary>
        private void ShowLocks(CorpsStudyStageObj stage)
        {
            int first;
            _unlockBtn.SetActive(MartialArtManager.Instance.TryGetUnlockMartialArt(out first) && first == _curIndex);
            int num = 0;
            if (stage.level > 0) num++;
            if (stage.hero_number > 0) num++;
            if (stage.hero_number1.Length > 0) num++;
            if (stage.custome_id > 0) num++;
            for (int i = 0; i < _lockItems.Count; i++)
            {
                bool shown = i < num;
                _lockItems[i].gameObject.SetActive(shown);
                if (shown)
                {
                    _lockItems[i].SetData(MaterialArtData.GetLockData(stage, i + 1));
                }
            }
        }

        private static FightTeamScourProperty FindByType(List<FightTeamScourProperty> list, uint type)
        {
            if (list == null)
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].type == type)
                {
                    return list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The compare rows show each attribute's saved value and the sum of the kept tries' values.
        /// </summary>
        private void OnTenSelected(SimpleEvent e)
        {
            uint id = MartialArtManager.Instance.MaterialArtItemList[_curIndex].ItemId;
            CorpsStudyStageObj stage = StaticData.GetData<CorpsStudyStageObj>((int)id);
            List<FightTeamScourProperty> tempList = MartialArtManager.Instance.GetTemporaryData(id);
            MartialArtManager.Instance.GetMaterialArtData(id, (dataList) =>
            {
                for (int i = 0; i < _tenAllItems.Count; i++)
                {
                    _tenAllItems[i].gameObject.SetActive(i < stage.stage_pro.Length);
                    if (i < stage.stage_pro.Length)
                    {
                        uint type = Convert.ToUInt32(stage.stage_pro[i].Split('%')[0]);
                        FightTeamScourProperty kept = new FightTeamScourProperty();
                        kept.type = type;
                        for (int j = 0; j < _tenItems.Count && tempList != null && (j + 1) * stage.stage_pro.Length <= tempList.Count; j++)
                        {
                            if (MartialArtManager.Instance.TenTempSelectStatusList[j])
                            {
                                kept.value += FindByType(tempList.GetRange(j * stage.stage_pro.Length, stage.stage_pro.Length), type).value;
                            }
                        }
                        FightTeamScourProperty saved = FindByType(dataList, type) ?? new FightTeamScourProperty { type = type };
                        _tenAllItems[i].SetData(saved, kept, i, id);
                    }
                }
            });
        }

        /// <summary>
        /// Tries the shown study once or ten times when the player has the cost of as many tries: each
        /// coin_type entry of corps_study_consume row 1 reads "coin%cost", gold first, martial-art points second.
        /// </summary>
        private void Study(int times)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            string[] coins = StaticData.GetData<CorpsStudyConsumeObj>(1).coin_type;
            if (UserManager.Instance.UserInfo.gold < Convert.ToInt32(coins[0].Split('%')[1]) * times
                || UserManager.Instance.UserInfo.martial_arts < Convert.ToInt32(coins[1].Split('%')[1]) * times)
            {
                AlertPup.Instance().AlertOfTextID("Tips_corps_lack");
                return;
            }
            RequestFightTeamScourMartialArtsTraining request = new RequestFightTeamScourMartialArtsTraining();
            request.id = MartialArtManager.Instance.MaterialArtItemList[_curIndex].ItemId;
            request.type = (uint)times;
            CallStudy(Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS_TRAINING, request, null);
        }

        /// <summary>
        /// Keeps the one try, or the tries whose rows are kept.
        /// </summary>
        private void OnSaveClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            uint id = MartialArtManager.Instance.MaterialArtItemList[_curIndex].ItemId;
            RequestMartialArtsSaveTemporaryData request = new RequestMartialArtsSaveTemporaryData();
            request.id = id;
            request.type = _tenPanel.activeSelf ? 10u : 1u;
            for (int i = 0; _tenPanel.activeSelf && i < _tenItems.Count; i++)
            {
                if (_tenItems[i].gameObject.activeSelf && MartialArtManager.Instance.TenTempSelectStatusList[i])
                {
                    request.indices.Add((uint)i);
                }
            }
            CallStudy(Command.REQUEST_MARTIAL_ARTS_SAVE_TEMPORARY_DATA, request, () => MartialArtManager.Instance.ClearTemporaryData(id));
        }

        private void OnUnlockClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MaterialArtItemData item = MartialArtManager.Instance.MaterialArtItemList[_curIndex];
            RequestFightTeamScourUnlockMartialArts request = new RequestFightTeamScourUnlockMartialArts();
            request.id = item.ItemId;
            CallStudy(Command.REQUEST_FIGHT_TEAM_SCOUR_UNLOCK_MARTIAL_ARTS, request, () =>
            {
                item.curIsOpen = true;
                if (_curIndex + 1 < MartialArtManager.Instance.MaterialArtItemList.Count)
                {
                    MartialArtManager.Instance.MaterialArtItemList[_curIndex + 1].preIsOpen = true;
                }
                _studyList.SetData(MartialArtManager.Instance.MaterialArtItemList);
            });
        }

        /// <summary>
        /// A study request is answered by its error code (pushes carrying its data come before it); on success
        /// the shown study is shown again.
        /// </summary>
        private void CallStudy<T>(Command command, T request, Action done)
        {
            DOAService.Instance.CallRemote<T>(command, request, Command.RESPONSE_FIGHT_TEAM_SCOUR_ERROR_CODE, (msg) =>
            {
                FightTeamScourErrorCode res = ProtobufHelper.DeSerialize<FightTeamScourErrorCode>(msg);
                if (res.result == 0)
                {
                    if (done != null)
                    {
                        done();
                    }
                    ShowStudy(_curIndex);
                }
            });
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove(MaterialArtData.UpdateTenAllDataView, OnTenSelected);
        }

        private void OnCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.BackPanel();
        }
    }
}
