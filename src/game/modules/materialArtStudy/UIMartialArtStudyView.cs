using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using game.CsvObj;
using jalvonia.game.common.manager;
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
    /// one shows its unlock conditions.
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

        private int _curIndex = -1;

        void Awake()
        {
            this.InitAllChildren();
            _studyList.Init<UIMartialArtStudyLockItem>();
            _studyList.CellClickIndexHandle = ShowStudy;
            UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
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

        private void OnCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(52);
            DOAUIPanelManager.Instance.BackPanel();
        }
    }
}
