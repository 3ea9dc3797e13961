/*
 * Shows one attribute line with the attribute name, current value and cap in a single text, plus
 * the pending change from temporaryData as a signed number with an up, down or flat marker. Caps
 * come from the stage config and the player's level with the same formulas as
 * UIMartialArtPowerItem. Flat values print as whole numbers and percent values are rounded to
 * three decimals. Unlike the power item, SetData returns nothing.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.CsvObj;

namespace game.modules.materialartstudy
{
    public class UIMaritialTenAllDataItem : MonoBehaviour
    {
        [UIChildAttribute("name_jg")]
        private Text _typeText;

        /// <summary>
        /// Each branch of SetData leaves at most one of the up, down and flat markers visible.
        /// </summary>
        [UIChildAttribute("Image_zhang_jg")]
        private GameObject _upImage;

        [UIChildAttribute("Image_xiajiang_jg")]
        private GameObject _downImage;

        [UIChildAttribute("Image_ping_jg")]
        private GameObject _pingImage;

        [UIChildAttribute("number_jg")]
        private Text _tempValueText;

        void Awake()
        {
            this.InitAllChildren();
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        public void SetData(FightTeamScourProperty materilArtData, FightTeamScourProperty temporaryData, int index,
            uint curmatrialArtId)
        {
            //数据组合
            CorpsStudyStageObj corpsStudyStageObj =
                StaticData.GetData<CorpsStudyStageObj>((int) curmatrialArtId);

            //当前指向武学配置数据
            string[] stageProp = corpsStudyStageObj.stage_pro[index].Split('%');

            //当前指向武学上限百分比
            string[] stageKProp = corpsStudyStageObj.stage_pro_k[index].Split('%');

            //武学天赋初始加成-当前加成/*/武学天赋最终加成
            double addProp = System.Convert.ToDouble(stageProp[1]);

            //武学天赋初始加成2-当前加成百分比/*/武学天赋最终加成
            double addProp2 = System.Convert.ToDouble(stageProp[2]);

            //计算最终属性上限 = 属性上限 + 属性上限系数 * 等级
            float finalStageKProp = (float) (addProp +
                                             System.Convert.ToDouble(stageKProp[1]) *
                                             UserManager.Instance.UserInfo.level);
            // For example, addProp2 0.5 with coefficient 0.01 at level 30 gives a percent cap of
            // 30.5, and addProp 100 with coefficient 2 gives a flat cap of 160.
            float finalStageKProp2 = (float) (addProp2 +
                                              System.Convert.ToDouble(stageKProp[1]) *
                                              UserManager.Instance.UserInfo.level * 100);

            // If both bonuses are zero or negative, nothing here is touched, so the text and
            // markers from the previous SetData call stay on screen.
            if (addProp > 0)
            {
                _typeText.text =
                    $"{TextCsv.Load(corpsStudyStageObj.type_name[index])}：{(int)materilArtData.value}/{finalStageKProp}";
                if (temporaryData != null)
                {
                    // Truncated toward zero, so -0.7 counts as no change and shows only the flat
                    // marker with the number hidden, while 2.9 shows "+2" with the up marker.
                    int temInt = (int) temporaryData.value;

                    if (temInt > 0)
                    {
                        _tempValueText.gameObject.SetActive(true);
                        _tempValueText.text = string.Format("+{0}", temInt);
                        _tempValueText.color = ColorConst.EnoughGreen;
                        _upImage.SetActive(true);
                        _downImage.SetActive(false);
                        _pingImage.SetActive(false);
                    }
                    else if (temInt.Equals(0))
                    {
                        _tempValueText.gameObject.SetActive(false);
                        _upImage.SetActive(false);
                        _downImage.SetActive(false);
                        _pingImage.SetActive(true);
                    }
                    else
                    {
                        _tempValueText.gameObject.SetActive(true);
                        _tempValueText.text = temInt.ToString();
                        _tempValueText.color = ColorConst.LackRed;
                        _upImage.SetActive(false);
                        _downImage.SetActive(true);
                        _pingImage.SetActive(false);
                    }
                }
                else
                {
                    // No pending data hides the number and all three markers, unlike a zero
                    // change, which shows the flat marker.
                    _tempValueText.gameObject.SetActive(false);
                    _upImage.SetActive(false);
                    _downImage.SetActive(false);
                    _pingImage.SetActive(false);
                }
            }
            else if (addProp2 > 0)
            {
                int tempInt;
                // Rounds to three decimals, so 1.23456 displays as 1.235.
                tempInt = Mathf.RoundToInt(materilArtData.value*1000);
                float tempFloat = tempInt*1f/1000f;

                string nowProValue = $"{tempFloat}%/{finalStageKProp2}%";
                _typeText.text = $"{TextCsv.Load(corpsStudyStageObj.type_name[index])}：{nowProValue}";

                if (temporaryData != null)
                {
                    int tempInt2;
                    tempInt2 = Mathf.RoundToInt(temporaryData.value*1000);
                    float tempFloat2 = tempInt2*1f/1000f;
                    // The sign is tested on the raw value while the text uses the rounded one, so
                    // 0.0004 shows "+0%" with the up marker.
                    if (temporaryData.value > 0)
                    {
                        _tempValueText.gameObject.SetActive(true);
                        _tempValueText.text = string.Format("+{0}%", tempFloat2);
                        _tempValueText.color = ColorConst.EnoughGreen;
                        _upImage.SetActive(true);
                        _downImage.SetActive(false);
                        _pingImage.SetActive(false);
                    }
                    else if (temporaryData.value < 0)
                    {
                        _tempValueText.gameObject.SetActive(true);
                        _tempValueText.text = string.Format("{0}%", tempFloat2);
                        _tempValueText.color = ColorConst.LackRed;
                        _upImage.SetActive(false);
                        _downImage.SetActive(true);
                        _pingImage.SetActive(false);
                    }
                    else
                    {
                        // Only an exact zero reaches here: the number is hidden and the flat
                        // marker shown.
                        _tempValueText.gameObject.SetActive(false);
                        _upImage.SetActive(false);
                        _downImage.SetActive(false);
                        _pingImage.SetActive(true);
                    }
                }
                else
                {
                    _tempValueText.gameObject.SetActive(false);
                    _upImage.SetActive(false);
                    _downImage.SetActive(false);
                    _pingImage.SetActive(false);
                }
            }
        }
    }
}
