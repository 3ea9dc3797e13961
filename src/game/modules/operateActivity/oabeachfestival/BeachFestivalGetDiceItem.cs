/*
 * Shows one dice-award task in a list cell and lets the player claim it. SetData takes an
 * AwardUnit, fills its texts and switches the visible widgets by award_state: 0 is not reached, 1
 * is ready to claim, 2 is claimed. A claim goes through ReqGetDice. On success the cell sends two
 * events: one with the claimed index, so the list view marks that entry claimed and re-sorts, and
 * one with the new dice count. It then opens the dice award panel.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.common;
using game.modules.operateactivity.oabeachestival;
using game.modules.operateactivity.oabeachfestival.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oabeachfestival
{
    public class BeachFestivalGetDiceItem : SuperListCell
    {
        [UIChild("Text_cz")]
        private Text _descriptionText;
        [UIChild("Text_jl")]
        private Text _awardText;
        [UIChild("Image_ylq")]
        private GameObject _alreadyGetImage;
        [UIChild("btn_get")]
        private GameObject _getButton;
        [UIChild("Image_wwc")]
        private GameObject _notArrive;
        [UIChild("Text_jd_dc")]
        private Text _arriveText;
        [UIChild("Text_jd_wdc")]
        private Text _notArriveText;

        /// <summary>
        /// The entry last passed to SetData. The claim click reads its index.
        /// </summary>
        private AwardUnit taskData;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            // _data must be an AwardUnit with at least one item, because the award text reads
            // items[0].
            taskData = _data as AwardUnit;
            _descriptionText.text = taskData.award_desc;
            _awardText.text = TextCsv.Load("Localize_Text_Manual_Replace_5") + taskData.items[0].item_num;
            switch (taskData.award_state)
            {
                case 0:
                    _notArrive.SetActive(true);
                    _getButton.SetActive(false);
                    _alreadyGetImage.SetActive(false);
                    _notArriveText.gameObject.SetActive(true);
                    _arriveText.gameObject.SetActive(false);
                    // Progress is shown as left/right, for example 3/5, in the not-reached text.
                    _notArriveText.text = taskData.left.ToString() + "/" + taskData.right.ToString();
                    break;
                case 1:
                    _notArrive.SetActive(false);
                    _getButton.SetActive(true);
                    _alreadyGetImage.SetActive(false);
                    _notArriveText.gameObject.SetActive(false);
                    _arriveText.gameObject.SetActive(true);
                    _arriveText.text = taskData.left.ToString() + "/" + taskData.right.ToString();
                    // The click handler is set only for claimable entries. In the other states the
                    // button is hidden.
                    UIEventListener.Get(_getButton).onClick = onGetAwardClick;
                    break;
                case 2:
                    _notArrive.SetActive(false);
                    _getButton.SetActive(false);
                    _alreadyGetImage.SetActive(true);
                    _notArriveText.gameObject.SetActive(false);
                    _arriveText.gameObject.SetActive(true);
                    _arriveText.text = taskData.left.ToString() + "/" + taskData.right.ToString();
                    break;
            }

            return base.SetData(_data);
        }

        private void onGetAwardClick(GameObject go)
        {
            SuperDebug.Log(index);

            System.Action<RetBeachLifeGetDice> cot = (RetBeachLifeGetDice msg) =>
            {
                // Carries msg.index, the entry the server reports as claimed, so the list view can
                // find it.
                SimpleEvent _evet = new SimpleEvent("BEACH_GETDICEVIEW_REFRESHTASK");
                _evet.data = new object[] { msg.index };
                EventBus.Instance.Dispatch(_evet);

                SimpleEvent diceEvet = new SimpleEvent("BEACH_REFRESH_DICE");
                diceEvet.data = new object[] { msg.dice_num };
                EventBus.Instance.Dispatch(diceEvet);

                var model = new BeachFestivalAwardDiceModel();
                model.DiceNum = msg.dice_num;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalAwardDiceView, model);
            };
            BeachFestivalManager.Instance.ReqGetDice(taskData.index,cot);
        }

        /// <summary>
        /// Divides by 10000 with integer division, then appends the localized unit text. For
        /// example, 25000 gives 2 followed by that text.
        /// </summary>
        private string ConvertToStr(int number)
        {
            return Mathf.FloorToInt(number / 10000) + TextCsv.Load("Localize_Text_Manual_Replace_101");
        }
    }
}
