/*
 * Popup for a grid event the player has landed on, such as a coin or diamond reward. Open takes a
 * BeachFestivalCommonPopupModel whose GridEventType chooses the sound and icon. The same value
 * serves as the id of the seashore event row that supplies the title, description and background.
 * The confirm button returns to the previous view.
 */
using System;
using jalvonia.game.common.ui;
using UI = UnityEngine.UI;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.oabeachfestival.model;
using game.modules.operateactivity.oabeachestival;
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalCommonEventView : ViewBase
    {
        [UIChild("Text_title_name")]
        UI.Text _titleText;
        [UIChild("Text_nr")]
        UI.Text _descriptionText;
        [UIChild("Image_bg")]
        GameObject _bgImage;
        [UIChild("Image_money")]
        GameObject _moneySprite;
        [UIChild("Button_qd")]
        GameObject _sureButton;

        public BeachFestivalCommonEventView()
        {

        }

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_sureButton).onClick = onCloseClick;
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            BeachFestivalCommonPopupModel popupModel = model as BeachFestivalCommonPopupModel;
            
            // Battle events get the close sound and a voice, correct answers and big diamonds get
            // sound effect 56 and a voice, and all other events get sound effect 56 alone.
            if (popupModel.GridEventType==(int)EGridEventType.Battle)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                SoundPlay.Instance.PlayAvgVoice(100409, AvgVoiceType.RoleVoice);
            }
            else if (popupModel.GridEventType == (int)EGridEventType.AnswerCorrectly||popupModel.GridEventType== (int)EGridEventType.BigDiamond)
            {
                SoundPlay.Instance.PlayEffectByID(56);
                SoundPlay.Instance.PlayAvgVoice(100436, AvgVoiceType.RoleVoice);
            }
            else
            {
                SoundPlay.Instance.PlayEffectByID(56);
            }

            ActivitySeashoreEventObj eventObj = StaticData.GetData<ActivitySeashoreEventObj>(popupModel.GridEventType);

            _titleText.text = TextCsv.Load(eventObj.event_text).Split('：')[0];
            // The text after the full-width colon is a format string whose placeholder takes the
            // first award's count. E.g. text 'Title：Got {0}' with a count of 500 gives the title
            // 'Title' and the description 'Got 500'. The award needs at least one item.
            _descriptionText.text = string.Format(TextCsv.Load(eventObj.event_text).Split('：')[1], popupModel.Award.item_awards[0].num);

            TextureUtil.SetImageWithJpg(_bgImage, eventObj.event_pic, GameUIPath.LoadBg);
            // Coin and coin-deduction events show the money icon, and diamond events show the
            // diamond icon. Other types leave the icon image unchanged.
            switch ((EGridEventType)popupModel.GridEventType)
            {
                case EGridEventType.SmallCoin:
                    TextureUtil.SetImageWithPng(_moneySprite, "icon_money", GameUIPath.Common);
                    break;
                case EGridEventType.BigCoin:
                    TextureUtil.SetImageWithPng(_moneySprite, "icon_money", GameUIPath.Common);
                    break;
                case EGridEventType.SmallDiamond:
                    TextureUtil.SetImageWithPng(_moneySprite, "icon_diamond", GameUIPath.Common);
                    break;
                case EGridEventType.BigDiamond:
                    TextureUtil.SetImageWithPng(_moneySprite, "icon_diamond", GameUIPath.Common);
                    break;
                case EGridEventType.DeductCoin:
                    TextureUtil.SetImageWithPng(_moneySprite, "icon_money", GameUIPath.Common);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only plays the button sound and goes back; no event is sent.
        /// </summary>
        public void onCloseClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Back();
        }
    }

}
