/*
 * Drives one reward row of the drift-activity settlement screen. Awake binds the child widgets and
 * hides both chest images. SetData compares the player's points with the row's required points.
 * From that it grays or lights the star, picks the reached or unreached line, plays a sound on
 * success and fills in the condition text. Init hides the text area so that a reopened screen
 * starts blank until SetData shows it again. The BoxClose setter reads the values SetData stored,
 * so SetData must run first.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using UnityEngine;
using UnityEngine.UI;
using game.CsvObj;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// 漂流活动结算界面滑动界面信息
    /// </summary>
    public class DailyDriftOneOfSettlementInfo : MonoBehaviour
    {
        /// <summary>
        /// 星级数
        /// </summary>
        [UIChild("Image_finish_star1")]
        private Image m_objStar;
        /// <summary>
        /// 文字背景
        /// </summary>
        [UIChild("TextScrollView")]
        private GameObject m_objText;
        /// <summary>
        /// 文字
        /// </summary>
        [UIChild("Text_content")]
        private Text m_textContent;
        /// <summary>
        /// 宝箱
        /// </summary>
        [UIChild("Image_box_close")]
        private Image m_btnBoxClose;
        [UIChild("Image_box_open")]
        private GameObject m_btnBoxOpen;

        /// <summary>
        /// 奖励数据
        /// </summary>
        private DailyDriftAwardObj m_configData;
        /// <summary>
        /// 玩家积分
        /// </summary>
        private int m_integral;
        [UIChild("Image_line_adopt")]
        private GameObject _completeGo;
        [UIChild("Image_line_not_through")]
        private GameObject _noCompleteGo;

        void Awake()
        {
            this.InitAllChildren();
            this.m_btnBoxClose.gameObject.SetActive(false);
            this.m_btnBoxOpen.SetActive(false);
        }

        public void SetData(DailyDriftAwardObj config, int integral)
        {
            m_configData = config;
            m_integral = integral;
            m_objText.SetActive(true);
            // A row counts as reached when integral is at least active_point: 100 points against a
            // requirement of 100 is reached.
            bool show = integral >= config.active_point;
            GraphicExtension.GrayMe(m_objStar, !show);
            _completeGo.SetActive(show);
            _noCompleteGo.SetActive(!show);
 
            if (integral >= config.active_point)//点亮播音效
                SoundPlay.Instance.PlayEffectByID(107);
            // The condition text is built from the TextCsv key with the required points filled in.
            m_textContent.text = TextCsv.Load("E5_condition_new", new object[] {config.active_point});
        }
        //每次进来重置用
        public void Init()
        {
            this.m_objText.SetActive(false);
        }

        /// <summary>
        /// 设置显示状态
        /// </summary>
        public bool BoxClose
        {
            // Below the requirement the value is ignored and a grayed closed chest always shows.
            // Once the requirement is reached, true shows the closed chest and false shows the
            // open one.
            set
            {
                if (m_integral < m_configData.active_point)
                {
                    //达不到的情况先设置灰色
                    m_btnBoxClose.material = new Material(Shader.Find("Custom/UI/GrayMask"));
                    m_btnBoxClose.material.SetFloat("_ShowGrayState", 1);
                    m_btnBoxClose.gameObject.SetActive(true);
                    m_btnBoxOpen.SetActive(false);
                }
                else
                {
                    //如果可以领取了
                    m_btnBoxClose.material = null;
                    m_btnBoxClose.gameObject.SetActive(value);

                    m_btnBoxOpen.SetActive(!value);
                }
            }
        }

    }
}
