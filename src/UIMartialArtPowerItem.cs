/*
 * Fills one attribute row of the study panel and reports whether that attribute has reached its
 * cap. SetData reads the stage config row for the given art id and derives the cap from the
 * player's level. It then shows the current value against that cap as text and slider, plus an
 * optional pending change taken from temporaryData. The bool it returns tells the caller whether
 * this row is maxed.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using game.modules.materialArtStudy;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using System;
using game.CsvObj;


public class UIMartialArtPowerItem : MonoBehaviour
{
    [UIChildAttribute("Text_gjl")]
    private Text _attributeName;

    [UIChildAttribute("Text_value")]
    private Text _powerVlaue;

    [UIChildAttribute("Panel_jdt")]
    private Slider _valueSlider;

    [UIChildAttribute("Text_tip")]
    private Text _temporaryVlaue;
    
    private int _index;
    // Use this for initialization
    void Awake()
    {
        this.InitAllChildren();
    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="index">属性位置索引</param>
    /// <returns></returns>
    public bool SetData(FightTeamScourProperty materilArtData, FightTeamScourProperty temporaryData, int index,
        uint curmatrialArtId)
    {
        _index = index;
        bool isFinish = false;
        #region 数据组合

        //数据组合
        CorpsStudyStageObj corpsStudyStageObj =
            StaticData.GetData<CorpsStudyStageObj>((int) curmatrialArtId);
        //武学名称
        _attributeName.text = TextCsv.Load(corpsStudyStageObj.type_name[_index]);

        //当前指向武学配置数据
        string[] stageProp = corpsStudyStageObj.stage_pro[index].Split('%');

        //当前指向武学上限百分比
        string[] stageKProp = corpsStudyStageObj.stage_pro_k[index].Split('%');

        //武学天赋初始加成-当前加成/*/武学天赋最终加成
        double addProp = System.Convert.ToDouble(stageProp[1]);

        //武学天赋初始加成-当前加成/*/武学天赋最终加成
        double addProp2 = System.Convert.ToDouble(stageProp[2]);

        //计算最终属性上限 = 属性上限 + 属性上限系数 * 等级
        float finalStageKProp = (float) (addProp +
                                         System.Convert.ToDouble(stageKProp[1]) *
                                         UserManager.Instance.UserInfo.level);
        // The percent cap multiplies the per-level coefficient by 100 and the flat cap does not.
        // For example, addProp2 0.5 with coefficient 0.01 at level 30 gives 0.5 + 0.01*30*100 =
        // 30.5, while addProp 100 with coefficient 2 at level 30 gives 100 + 60 = 160.
        float finalStageKProp2 = (float) (addProp2 +
                                          System.Convert.ToDouble(stageKProp[1]) *
                                          UserManager.Instance.UserInfo.level * 100);

        #region 赋值

        // A positive flat bonus selects the whole-number display; failing that, a positive percent
        // bonus selects the percent display. When both are zero or negative, nothing is written
        // and false is returned.
        if (addProp > 0)
        {
            _powerVlaue.text = string.Format("{0}/{1}", (int)materilArtData.value, finalStageKProp);
            // The slider shows the fraction of the cap reached, so 80 of 160 gives 0.5.
            _valueSlider.value = materilArtData.value / finalStageKProp;
            if (temporaryData != null)
            {
                _temporaryVlaue.gameObject.SetActive(true);
                // The pending change is truncated toward zero, so 2.9 shows "+2" and -0.7 becomes
                // 0 and shows "--".
                int temInt = (int) temporaryData.value;
                if (temInt > 0)
                {
                    _temporaryVlaue.text = string.Format("+{0}", temInt); 
                    _temporaryVlaue.color = ColorConst.EnoughGreen;
                }
                else if (temInt.Equals(0))
                {
                    _temporaryVlaue.text = "--";
                    _temporaryVlaue.color = ColorConst.EnoughGreen;
                }
                else
                {
                    _temporaryVlaue.text = temInt.ToString();
                    _temporaryVlaue.color = ColorConst.LackRed;
                }
            }
            else
            {
                _temporaryVlaue.gameObject.SetActive(false);
            }
            // Compares the raw value, not the truncated number shown in the text.
            isFinish = materilArtData.value >= finalStageKProp;
        }
        else if (addProp2 > 0)
        {
            int tempInt;
            // Rounds to three decimals for display, so 1.23456 gives RoundToInt(1234.56) = 1235
            // and prints as "1.235%".
            tempInt = Mathf.RoundToInt(materilArtData.value*1000);
            float tempFloat = tempInt*1f/1000f;

            _powerVlaue.text = string.Format("{0}%/{1}%", tempFloat, finalStageKProp2);
            _valueSlider.value = materilArtData.value / finalStageKProp2;

            if (temporaryData != null)
            {
                _temporaryVlaue.gameObject.SetActive(true);
                int tempInt2;
                tempInt2 = Mathf.RoundToInt(temporaryData.value*1000);
                float tempFloat2 = tempInt2*1f/1000f;
                // The sign is tested on the raw value while the text uses the rounded one, so
                // 0.0004 shows as "+0%" in green.
                if (temporaryData.value > 0)
                {
                    _temporaryVlaue.text = string.Format("+{0}%", tempFloat2);
                    _temporaryVlaue.color = ColorConst.EnoughGreen;
                }
                else if (temporaryData.value < 0)
                {
                    _temporaryVlaue.text = string.Format("{0}%", tempFloat2);
                    _temporaryVlaue.color = ColorConst.LackRed;
                }
                else
                {
                    _temporaryVlaue.text = "--";
                    _temporaryVlaue.color = ColorConst.EnoughGreen;
                }
            }
            else
            {
                _temporaryVlaue.gameObject.SetActive(false);
            }
            // Uses the rounded value, so 30.4996 rounds to 30.5 and counts as finished against a
            // cap of 30.5.
            isFinish = tempFloat >= finalStageKProp2;
        }

        #endregion

        #endregion

        return isFinish;
    }
}
