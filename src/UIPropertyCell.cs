/*
 * A list cell that shows one attribute bonus as a label and a formatted value, with a short scale
 * bounce when a matching value change is announced. SetData stores the attribute id, builds the
 * label from a localized text key and picks the value format from the attribute's config. Every
 * cell listens for "change_value" events and bounces only when the event's first data item equals
 * its own id.
 */
using System;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;

public class UIPropertyCell : SuperListCell
{
    private const string c_FormatStr = "+{0:F2}%";
    private const float c_AnimTime = 0.1f;

    [UIChild("Text_sente_smz")]
    private Text m_SenteSmzText;
    [UIChild("Text_sente_smz_num")]
    private Text m_SsenteSmzNumText;

    private int m_AttrIndex;
    /// <summary>
    /// This is the peak of the bounce; scaling up and scaling back each take c_AnimTime, so the
    /// whole bounce lasts 0.2.
    /// </summary>
    readonly Vector3 m_AnimInterimScale = new Vector3(1.2f, 1.2f, 1.2f);

    private void Awake()
    {
        this.InitAllChildren();
        // This subscribes on Awake, and OnDestroy removes the subscription.
        EventBus.Instance.Add("change_value", ValueChangedAnim);
    }

    private void OnDestroy()
    {
        EventBus.Instance.Remove("change_value", ValueChangedAnim);
    }

    /// <summary>
    /// 数值变化
    /// </summary>
    /// <param name="se"></param>
    private void ValueChangedAnim(SimpleEvent se)
    {
        // The cast requires data[0] to be a boxed int. A cell that has not yet had SetData
        // compares against id 0.
        if ((int)se.data[0] != m_AttrIndex) return;

        SuperTween.Instance.To(Vector3.one, m_AnimInterimScale, c_AnimTime, (value) =>
        {
            m_SsenteSmzNumText.transform.localScale = value;
        }, () => 
        {
            SuperTween.Instance.To(m_AnimInterimScale, Vector3.one, c_AnimTime, (value) =>
            {
                m_SsenteSmzNumText.transform.localScale = value;
            }, () => 
            {
                // Setting the scale to exactly one after the return tween ensures the text ends at
                // its normal size.
                m_SsenteSmzNumText.transform.localScale = Vector3.one;   
            });
        });
    }

    override public bool SetData(object _data)
    {
        gameObject.SetActive(true);

        base.SetData(_data);

        HeroFavorAttrInfoData data = (HeroFavorAttrInfoData)_data;

        m_AttrIndex = data.AttrId;
        m_SenteSmzText.text = TextCsv.Load("attribute_" + data.AttrId) + ":";
        AttributeTypeConfigObj attribute = StaticData.GetData<AttributeTypeConfigObj>(data.AttrId);
        // For value attributes, a positive Value is floored, e.g. 12.7 gives "+12". All other
        // cases use two decimals with a percent sign, e.g. 3.456 gives "+3.46%". The 0.00001 check
        // treats zero or near-zero Value as no absolute bonus, so PercentValue is shown instead.
        if(attribute.is_value)
        {
            if(data.Value > 0.00001)//绝对值加成
            {
                m_SsenteSmzNumText.text = "+" + Math.Floor(data.Value);
            }
            else
            {
                m_SsenteSmzNumText.text = string.Format(c_FormatStr, data.PercentValue);
            }
        }
        else
        {
            if (data.Value > 0.00001)//绝对值加成
            {
                m_SsenteSmzNumText.text = string.Format(c_FormatStr, data.Value);
            }
            else
            {
                m_SsenteSmzNumText.text = string.Format(c_FormatStr, data.PercentValue);
            }

            
        }
        return false;
    }
}
