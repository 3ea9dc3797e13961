/*
 * Panel shown for a team talent at the level cap. Open takes a TeamAttrItemViewModel and fills in
 * the talent's picture, name, level and both attribute lines. The close button dismisses the panel
 * through the panel manager.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info;
using game.common.manager;
using game.common.ui.events;
using game.modules.hero;
using game.modules.upgrade;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.team
{
    public class TeamFlairLevelMaxView : ViewBase
    {
        [UIChild("Text_title_qhmkmc")]
        private Text Text_title_qhmkmc;

        [UIChild("Text_miaoshu1")]
        private Text Text_miaoshu1;

        [UIChild("Text_miaoshu2")]
        private Text Text_miaoshu2;

        [UIChild("number_0")]
        private Text number_0;

        [UIChild("Btn_close")]
        private GameObject Btn_close;

        [UIChild("Text_sjxh_wz")]
        private Text Text_sjxh_wz;

        [UIChild("Image_linshi")]
        private GameObject Image_linshi;

        private TeamAttrItemViewModel _teamModel;

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(Btn_close).onClick = OnCloseClick;
        }

        private void OnCloseClick(GameObject gameObject)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.teamFlairLevelMaxView);
        }

        /// <summary>
        /// model must be a TeamAttrItemViewModel with TeamObj set, because the as-cast result is
        /// dereferenced immediately.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            _teamModel = model as TeamAttrItemViewModel;
            Image_linshi.SetImageWithPng(_teamModel.TeamObj.art_name, GameUIPath.Team);
            var lv = TrainManager.Instance.GetLvByTal(_teamModel.TeamObj.ID);
            Text_title_qhmkmc.text = TextCsv.Load(_teamModel.TeamObj.talent_name);

            // Each value adds entries 0 and 2 of both arrays plus entry 1 of each times the level,
            // so every array needs at least three entries. For example, juedui {10, 5, 0} and
            // baifenbi {0, 1, 0} at level 10 give 60 + 10 = 70.
            float v1 = _teamModel.TeamObj.attribute1_value_juedui[0] +
                       _teamModel.TeamObj.attribute1_value_juedui[1] * lv +
                       _teamModel.TeamObj.attribute1_value_juedui[2] +
                       _teamModel.TeamObj.attribute1_value_baifenbi[0] +
                       _teamModel.TeamObj.attribute1_value_baifenbi[1] * lv +
                       _teamModel.TeamObj.attribute1_value_baifenbi[2];
            float v2 = _teamModel.TeamObj.attribute2_value_juedui[0] +
                       _teamModel.TeamObj.attribute2_value_juedui[1] * lv +
                       _teamModel.TeamObj.attribute2_value_juedui[2] +
                       _teamModel.TeamObj.attribute2_value_baifenbi[0] +
                       _teamModel.TeamObj.attribute2_value_baifenbi[1] * lv +
                       _teamModel.TeamObj.attribute2_value_baifenbi[2];
            Text_miaoshu1.text = TextCsv.Load(_teamModel.TeamObj.attribute1_desc, v1);
            // A talent without a second description shows an empty second line, although v2 is
            // still computed.
            Text_miaoshu2.text = string.IsNullOrEmpty(_teamModel.TeamObj.attribute2_desc) ? string.Empty : TextCsv.Load(_teamModel.TeamObj.attribute2_desc, v2);
            // The level is always shown out of a fixed 10.
            number_0.text = lv + "/" + 10;
            Text_sjxh_wz.text = TextCsv.Load("UI_team_talent_levelmax");
        }
    }
}
