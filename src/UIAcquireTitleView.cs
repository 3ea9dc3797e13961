/*
 * Shows the popup for newly acquired titles. Open reads an AcquireTitleModel and shows either one
 * configured title by id or the first of a queue of TitleData. InitView loads the icon, greys it
 * out when a timed title has expired, turns on one coloured effect chosen by the title's dec2
 * value, and starts a two-stage scale tween. The confirm button does nothing while the tween runs.
 * After that, each click drops the head of the queue and shows the next title, and the panel
 * closes via Back once the queue is used up or in single-id mode.
 */
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.superTween;
using game.common.manager;
using game.common.timer;
using game.modules;
using UnityEngine.UI;
using UnityEngine;
using utils;

public class UIAcquireTitleView : ViewBase
{
    [UIChildAttribute("Text_title_gxhd")]
    Text m_titText;
    [UIChildAttribute("Image_title")]
    GameObject m_TitleImageObj;
    [UIChildAttribute("btn_qd")]
    Button m_Btn;
    [UIChildAttribute("BgEffectRoot")]
    Transform m_EffRoot;
    [UIChildAttribute("eff_congratulations_blue")]
    GameObject m_blue;
    [UIChildAttribute("eff_congratulations_red")]
    GameObject m_red;
    [UIChildAttribute("eff_congratulations_green")]
    GameObject m_green;
    [UIChildAttribute("eff_congratulations_orange")]
    GameObject m_orange;

    /// <summary>
    /// Set true when the scale tween starts and false only in the second tween's completion
    /// callback, so confirm clicks are ignored while the icon is still scaling.
    /// </summary>
    bool m_IsDisplayAnim;


    /// <summary>
    /// In list mode its TitleList is consumed from the front as the player confirms, so the head is
    /// always the title on screen.
    /// </summary>
    AcquireTitleModel m_data;

    private void Awake()
    {
        this.InitAllChildren();
        // All four colour effects start hidden; InitView later turns on at most one of them.
        hideAll();
        m_Btn.onClick.AddListener(OnBtnClicked);
    }

    public override void Open(PanelModelBase model)
    {
        SoundPlay.Instance.PlayEffectByID(71);
        // A non-null TitleList means a queue of received titles shown one by one; otherwise only
        // TitleId is set. The -1 passed in list mode tells InitView to take the id from the
        // TitleData instead.
        m_data = model as AcquireTitleModel;
        if (m_data.TitleList!=null)
        {
            InitView(-1,m_data.TitleList[0]);
        }
        else
        {
            InitView(m_data.TitleId);  
        }
        
        base.Open(model);
    }

    void hideAll() 
    {
        m_blue.SetActive(false);
        m_red.SetActive(false);
        m_green.SetActive(false);
        m_orange.SetActive(false);
    }

    /// <summary>
    /// Expiry is only checked in list mode, because only TitleData carries indate. A title whose
    /// nature is above 1 and whose indate is before the server time gets the alternative header and
    /// a grey mask. For example, indate 5000 and time 5001 shows as out of date.
    /// </summary>
    void InitView(int titleId, MsgPb.TitleData titData = null)
    {
        bool isOutOfDate = false;
        TitleObj titleObj;
        if (titleId != -1)
        {
            titleObj = StaticData.GetData<TitleObj>(titleId);
        }
        else
        {
            titleObj = StaticData.GetData<TitleObj>((int)titData.id);
            if (titleObj.nature > 1 && ServerTime.Instance.GetTime() > titData.indate)
            {
                isOutOfDate = true;
            }
        }
        // Clears the effect left by the previous title in the queue.
        hideAll();
        m_titText.text = !isOutOfDate ? TextCsv.Load("Auto_UIAcquireGoodsPrefab_6") : TextCsv.Load("UI_Common_Text_268");
        TextureUtil.SetImageWithPng(m_TitleImageObj, titleObj.icon, GameUIPath.GoodsIcon, () =>
        {
            if (isOutOfDate)
            {
                UiUtils.SetGaryMaskMaterial(m_TitleImageObj, false);
                UiUtils.SetGaryMask(m_TitleImageObj, 1);
            }
            else
            {
                UiUtils.SetGaryMask(m_TitleImageObj, 0);
            }
        });
        // dec2 must hold an integer: 1 is red, 2 green, 3 blue and 4 orange, and any other number
        // leaves every effect hidden.
        int colorId = int.Parse(titleObj.dec2);
        switch (colorId)
        {
            case 1:
                m_red.SetActive(true);
                break;
            case 2:
                m_green.SetActive(true);
                break;
            case 3:
                m_blue.SetActive(true);
                break;
            case 4:
                m_orange.SetActive(true);
                break;
            default:
                break;
        }

        m_IsDisplayAnim = true;
        ShowAnimation();
    }

    /// <summary>
    /// The icon grows from zero to 1.3 times size in 0.2 seconds, then shrinks to normal in 0.1
    /// seconds; the second tween starts only from the first one's completion callback.
    /// </summary>
    private void ShowAnimation()
    {
        m_IsDisplayAnim = true;
        Vector3 scaleTmp = new Vector3(1.3f, 1.3f, 1.3f);
        //第一段放大动画
        SuperTween.Instance.To(Vector3.zero, scaleTmp, 0.2f, (Vector3 scale_1st) =>
        {
            m_TitleImageObj.transform.localScale = scale_1st;
        }, () =>
        {
            //第二段缩小动画
            SuperTween.Instance.To(scaleTmp, Vector3.one, 0.1f, (Vector3 scale_2nd) =>
            {
                m_TitleImageObj.transform.localScale = scale_2nd;
            }, () =>
            {
                // Pins the scale exactly to one and unlocks the button.
                m_TitleImageObj.transform.localScale = Vector3.one;
                m_IsDisplayAnim = false;
            });
        });
    }


    void OnBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        if (m_IsDisplayAnim)
        {
            return;
        }

        // With three queued titles, the first two clicks each drop the head and show the next
        // title; the third click finds one entry, clears the list and closes. In single-id mode
        // one click closes.
        hideAll();
        if (m_data.TitleList == null)
        {
            Back();
        }
        else
        {
            if (m_data.TitleList.Count > 1)
            {
                m_data.TitleList.RemoveAt(0);
                InitView(-1, m_data.TitleList[0]);
            }
            else
            {
                m_data.TitleList.Clear();
                Back();
            }
        }

    }

}
