/*
 * Popup announcing dice gained in the beach festival. Awake binds the UI children, tints both
 * frames blue and wires the confirm button. Open takes its text from the passed model's dice count
 * or, with no model, from seashore event row 6, then plays a sound and shows the celebration
 * effect. Confirming hides the effect and returns to the previous view.
 */
using System;
using jalvonia.game.common.ui;
using UI = UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.oabeachfestival.model;
using Assets.Scripts.lib.gameObjectFactory;
using game.common;
using game.modules.operateactivity.oabeachestival;
using jalvonia.game.common.network;
using MsgPb;
using game.data;
using game.common.info.data;
using AssemblyCSharp;
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalArardDiceView : ViewBase
    {
        [UIChild("Text_goods_title")]
        UI.Text _descriptionText;
        [UIChild("btn_qd")]
        GameObject _sureButton;
        [UIChild("eff_congratulations_background_2")]
        GameObject _effectGameObject;
        [UIChild("Image_goods_frame28")]
        UI.Image _frame1;
        [UIChild("Image_goods_frame28_2")]
        UI.Image _frame2;

        private BeachFestivalAwardDiceModel _model = null;

        public BeachFestivalArardDiceView()
        {

        }

        void Awake()
        {
            this.InitAllChildren();

            _frame1.color = ColorConst.AcquireBgColorBlue;
            _frame2.color = ColorConst.AcquireBgColorBlue;

            UIEventListener.Get(_sureButton).onClick = onSureClick;
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            // The model is expected to be a BeachFestivalAwardDiceModel; a null model takes the
            // event-6 text path instead.
            if (model != null)
            {
                _model = model as BeachFestivalAwardDiceModel;

                _descriptionText.text = TextCsv.Load("Localize_Text_Manual_Replace_96", _model.DiceNum);
            }
            else
            {
                ActivitySeashoreEventObj eventObj = StaticData.GetData<ActivitySeashoreEventObj>(6);
                // Only the part before the full-width colon is kept, so the title portion of the
                // event text is shown.
                _descriptionText.text = TextCsv.Load(eventObj.event_text).Split('：')[0];
                SoundPlay.Instance.PlayAvgVoice(100436, AvgVoiceType.RoleVoice);
            }


            SoundPlay.Instance.PlayEffectByID(71);

            _effectGameObject.SetActive(true);
        }

        void onSureClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Turning the effect off here means the next Open switches it on again from an
            // inactive state.
            _effectGameObject.SetActive(false);

            Back();
        }
    }

}
