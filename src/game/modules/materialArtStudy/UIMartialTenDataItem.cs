/*
 * Shows one row of up to three attribute changes from a study result, marking each with a rise,
 * unchanged or drop icon, and drives a toggle that records whether the row is selected in
 * MartialArtManager.Instance.TenTempSelectStatusList at the row's index. SetData fills the texts
 * and icons, decides whether the selection may be cancelled, and sets the toggle's first state,
 * optionally from the manager's recommendation check. OnSelect writes later toggle changes into
 * the same list slot and dispatches UpdateTenAllDataView so other views can refresh. OnClick only
 * shows a tip when the row is locked on.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using game.modules.materialArtStudy;
using DG.Tweening;
using MsgPb;
using game.common;
using game.common.ui.events;
using AssemblyCSharp;
using game.CsvObj;

namespace game.modules.materialartstudy
{
    public class UIMartialTenDataItem : MonoBehaviour
    {

        [UIChild("Toggle_pt_normal2")]
        private Toggle _selecToggle;
        [UIChild("Image_tj")]
        private GameObject _recommondImage;
        [UIList("number_", 1, 3)]
        private List<Text> _valueTextList;
        [UIList("name_", 1, 3)]
        private List<Text> _typeTextList;
        [UIList("Image_zhang", 1, 3)]
        private List<GameObject> _upImageList;
        [UIList("Image_ping", 1, 3)]
        private List<GameObject> _pingImageList;
        [UIList("Image_xiajiang", 1, 3)]
        private List<GameObject> _donwImageList;

        /// <summary>
        /// False when SetData counted three non-negative values; the toggle is then forced on and
        /// made non-interactable, and OnClick shows a tip.
        /// </summary>
        private bool _canCancel;

        /// <summary>
        /// Slot in TenTempSelectStatusList that this row owns; stored by SetData and reused by
        /// OnSelect.
        /// </summary>
        private int _index;

        //最终改变属性数值
        Dictionary<AttributeType, double> attributeChangeDic = new Dictionary<AttributeType, double>();

        void Awake()
        {
            this.InitAllChildren();
            // Setting isOn from SetData also raises onValueChanged when the value actually
            // changes, so OnSelect can run, playing the sound and dispatching the update event
            // during data filling.
            _selecToggle.onValueChanged.AddListener(OnSelect);
            UIEventListener.Get(_selecToggle.gameObject).onClick = OnClick;
        }

        /// <summary>
        /// Only reacts on a locked row: it shows the "Tips_corps_keep" text so the player learns
        /// why the selection stays on.
        /// </summary>
        private void OnClick(GameObject go)
        {
            if (_canCancel == false)
            {
                AlertPup.Instance().AlertOfTextID("Tips_corps_keep");
            }
        }

        /// <summary>
        /// Entries fill the UI slots in order, so dataList may hold at most as many entries as
        /// _typeTextList, and index must be a valid slot of TenTempSelectStatusList.
        /// </summary>
        public void SetData(List<MsgPb.FightTeamScourProperty> dataList, bool isAutoRecommond, int curmatrialArtId, int index)
        {
            _index = index;
            // Cleared so that the recommendation check sees only this call's attributes.
            attributeChangeDic.Clear();
            CorpsStudyStageObj corpsStudyStageObj = StaticData.GetData<CorpsStudyStageObj>(curmatrialArtId);
            int count = 0;
            for (int i = 0; i < dataList.Count; i++)
            {
                _typeTextList[i].text = TextCsv.Load(StaticData.GetData<AttributeTypeConfigObj>((int)dataList[i].type).attribute_text);

                // Positive values count toward the lock and show green, negative ones show red,
                // and zero hides the number and shows the flat icon.
                if (dataList[i].value > 0)
                {
                    _upImageList[i].SetActive(true);
                    _pingImageList[i].SetActive(false);
                    _donwImageList[i].SetActive(false);
                    _valueTextList[i].gameObject.SetActive(true);
                    _valueTextList[i].color = ColorConst.EnoughGreen;
                    count++;
                }
                else if (dataList[i].value < 0)
                {
                    _upImageList[i].SetActive(false);
                    _pingImageList[i].SetActive(false);
                    _donwImageList[i].SetActive(true);
                    _valueTextList[i].gameObject.SetActive(true);
                    _valueTextList[i].color = ColorConst.LackRed;
                }
                else
                {
                    _upImageList[i].SetActive(false);
                    _pingImageList[i].SetActive(true);
                    _donwImageList[i].SetActive(false);
                    _valueTextList[i].gameObject.SetActive(false);
                    count++;
                }

                // IsValue decides the format: flat types show the value truncated to an integer,
                // the others a rounded percentage.
                if (IsValue(corpsStudyStageObj, (int)dataList[i].type))
                {
                    _valueTextList[i].text = ((int)dataList[i].value).ToString();
                }
                else
                {
                    // Rounds to three decimals and appends "%" without scaling, e.g. 0.12345 gives
                    // 123, then 0.123, shown as "0.123%".
                    int itemInt = Mathf.RoundToInt(dataList[i].value * 1000);
                    float itemFloat = itemInt * 1.0f / 1000;
                    _valueTextList[i].text = itemFloat + "%";
                }
            }

            // Blanks the slots beyond dataList so icons and values from an earlier call do not
            // remain.
            for (int i = dataList.Count; i < _typeTextList.Count; i++)
            {
                _typeTextList[i].text = string.Empty;
                _valueTextList[i].text = string.Empty;
                _valueTextList[i].gameObject.SetActive(false);
                _upImageList[i].SetActive(false);
                _pingImageList[i].SetActive(false);
                _donwImageList[i].SetActive(false);
            }

            // Example: values {5, 0, 2} give count 3, so the row is locked; {5, -1, 0} give count
            // 2, and any list with fewer than three entries stays cancellable.
            _canCancel = count == 3 ? false : true;

            if (isAutoRecommond)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    // Dictionary.Add throws if two entries share a type.
                    attributeChangeDic.Add((AttributeType)(int)dataList[i].type, dataList[i].value);
                }

                bool isRecommond = MartialArtManager.Instance.IsRecommended(attributeChangeDic);
                if (_canCancel == false)
                {
                    _selecToggle.interactable = false;
                    _selecToggle.isOn = true;
                    // Written directly as well, because setting isOn to its current value does not
                    // raise onValueChanged and OnSelect would not record it.
                    MartialArtManager.Instance.TenTempSelectStatusList[index] = true;
                }
                else
                {
                    _selecToggle.interactable = true;
                    _selecToggle.isOn = isRecommond;
                    MartialArtManager.Instance.TenTempSelectStatusList[index] = isRecommond;
                }
                // isAutoRecommond is always true in this branch, so the badge simply follows
                // isRecommond.
                _recommondImage.SetActive(isAutoRecommond ? isRecommond : false);
            }
            else
            {
                if (_canCancel == false)
                {
                    _selecToggle.interactable = false;
                    _selecToggle.isOn = true;
                    MartialArtManager.Instance.TenTempSelectStatusList[index] = true;
                }
                else
                {
                    _selecToggle.interactable = true;
                    _selecToggle.isOn = false;
                    MartialArtManager.Instance.TenTempSelectStatusList[index] = false;
                }
                _recommondImage.SetActive(false);
            }
        }

        private void OnSelect(bool value)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MartialArtManager.Instance.TenTempSelectStatusList[_index] = value;
            EventBus.Instance.Dispatch(MaterialArtData.UpdateTenAllDataView);
        }

        /// <summary>
        /// Each stage_pro entry has the form "type%flag"; the last entry whose type matches
        /// decides, a non-zero flag giving true, and with no match the result is false. Example:
        /// "12%0" makes type 12 show as a percentage. Convert.ToInt32 throws on non-numeric parts.
        /// </summary>
        private bool IsValue(CorpsStudyStageObj corpsStudyStageObj, int type)
        {
            bool isValue = false;
            for (int i = 0; i < corpsStudyStageObj.stage_pro.Length; i++)
            {
                string[] itemString = corpsStudyStageObj.stage_pro[i].Split('%');
                if (System.Convert.ToInt32(itemString[0]) == type)
                {
                    if (System.Convert.ToInt32(itemString[1]) == 0)
                    {
                        isValue = false;
                    }
                    else
                    {
                        isValue = true;
                    }
                }
            }
            return isValue;
        }
    }
}
