/*
 * Drives the VIP screen. It shows a header with the player's VIP level, experience progress and a
 * talking VIP head, and a paged area where arrow buttons step through VIP levels. The paged area
 * uses two UIVipMovementInfoDataCell copies of a template: one on screen, the other parked to the
 * side. Each level change fills the hidden page and slides the two past each other with
 * SuperTween. m_IsDisplayAnim and the pages' IsDisplayAnimation block clicks until the slide ends.
 * EventBus events for a collected free gift and changed red-dot state update the pages and arrows,
 * and Update cycles the head's speech bubble on a timer.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.vip
{
    public class UIVipView : MonoBehaviour
    {
        /// <summary>
        /// Duration in seconds of both slide tweens.
        /// </summary>
        private const float c_AnimTime = 0.2f;
        
        [UIChild("Text_vip_num1")] 
        private Text m_CurrentVipText;
        [UIChild("Text_vip_num2")] 
        private Text m_NextVipText;
        [UIChild("Text_vip1_num")] 
        private Text m_NeedExpText;
        [UIChild("Panel_vip_num_wan")]
        private GameObject m_NeedExpTextWanObj;
        [UIChild("Text_vip1_num2_wan")] 
        private Text m_NeedExpTextWan;
        [UIChild("Slider_vip_exp")] 
        private Slider m_VipExpSlider;
        [UIChild("Text_exp_rate")] 
        private Text m_VipExpRate;
        [UIChild("Panel_vip_info")]
        private GameObject m_VipInfoPanel;
        [UIChild("Panel_vip_level_max")]
        private GameObject m_VipMaxPanel;
        [UIChild("Image_vip_head")] 
        private GameObject Image_vip_head; 
      
        [UIChild("head_vip_txt")] 
        private Text head_vip_txt; 

        [UIChild("Image_bubble_box")] 
        private GameObject Image_bubble_box; 


        /// <summary>
        /// Seconds since the bubble last turned on or off; Update compares it with the two limits
        /// below.
        /// </summary>
        private float headDeltaTime = 0.0f;
        private bool isShowVipHeroHead = false;
        /// <summary>
        /// The bubble stays hidden for HIDE_DELTA_TIME seconds before reappearing and stays shown
        /// for SHOW_DELTA_TIME seconds, so it is visible 3 s out of every 13.
        /// </summary>
        private const float HIDE_DELTA_TIME = 10f;
        private const float SHOW_DELTA_TIME = 3f;
        
        [UIChild("Button_arrow_left")]
        private Button m_LeftBtn;
        [UIChild("Button_arrow_right")]
        private Button m_RightBtn;
        [UIChild("Panel_info_movement")]
        private Transform m_MovementInfoParent;
        [UIChild("Panel_info_cell")]
        private GameObject m_MovementInfoObj;

        /// <summary>
        /// VIP level of the page on screen, which need not be the player's own level; starts at 1.
        /// </summary>
        private int m_SelectVipLevel = 1;
        /// <summary>
        /// Two page instances used in turn; m_CurrentMovementInfoIndex names the one on screen.
        /// </summary>
        private UIVipMovementInfoDataCell[] m_MovementInfo = new UIVipMovementInfoDataCell[2];
        private int m_CurrentMovementInfoIndex = 0;
        /// <summary>
        /// Off-screen slot one parent-width to the side; the sign of its x is flipped per slide
        /// direction. m_DisplayPos shares its y at x 0.
        /// </summary>
        private Vector3 m_HidePos = Vector3.zero;
        private Vector3 m_DisplayPos = Vector3.zero;
        private bool m_IsDisplayAnim = false;

        private GameObject m_LeftBtnObj;
        private GameObject m_RightBtnObj;

        private void Awake()
        {
            // InitAllChildren must run before any UIChild field is read.
            this.InitAllChildren();
            this.m_LeftBtn.onClick.AddListener(OnLeftBtnClicked);
            this.m_RightBtn.onClick.AddListener(OnRightBtnClicked);
            m_LeftBtnObj = this.m_LeftBtn.gameObject;
            m_RightBtnObj = this.m_RightBtn.gameObject;

            EventBus.Instance.Add(VipEventManager.VipEventGetFreeGift, OnGetFreeGift);
            EventBus.Instance.Add(VipEventManager.VipRedDotStateChanged, OnVipRedDotStateChanged);
            
            // With a parent 600 wide at local y 40, the hidden slot is (600, -40) and the display
            // slot (0, -40).
            m_HidePos.x = this.m_MovementInfoParent.GetComponent<RectTransform>().rect.width;
            m_HidePos.y = -this.m_MovementInfoParent.localPosition.y;
            m_DisplayPos.y = m_HidePos.y;

            // The template is activated while cloning, so each copy is created active and runs its
            // own Awake, wiring its children and buttons before the second copy is hidden. The
            // template itself is hidden afterwards.
            this.m_MovementInfoObj.SetActive(true);
            for (int i = 0; i < m_MovementInfo.Length; i++)
            {
                m_MovementInfo[i] = Instantiate(m_MovementInfoObj).GetComponent<UIVipMovementInfoDataCell>();
                m_MovementInfo[i].transform.SetParent(m_MovementInfoParent, false);
                m_MovementInfo[i].transform.localPosition = i > 0 ? m_HidePos : m_DisplayPos;
                m_MovementInfo[i].transform.localScale = Vector3.one;
                m_MovementInfo[i].gameObject.SetActive(i == 0);
            }
            this.m_MovementInfoObj.SetActive(false);
        }

        public void InitView(bool needRecoverDefault, int vipLevel)
        {
            // A positive level wins. Otherwise needRecoverDefault resets the page to the player's
            // level, with 1 for a player at level 0; with neither, the previous selection stays.
            if (vipLevel > 0)
            {
                m_SelectVipLevel = vipLevel;
            }
            else if (needRecoverDefault)
            {
                m_SelectVipLevel = VipDataManager.Instance.VipLevel;
                m_SelectVipLevel = m_SelectVipLevel != 0 ? m_SelectVipLevel : 1;
            }
            
            for (int i = 0; i < m_MovementInfo.Length; i++)
            {
                // Both pages are filled with the same level. Each one is switched on for SetData
                // and then restored, so the parked page stays hidden.
                var activeState = m_MovementInfo[i].gameObject.activeSelf;
                m_MovementInfo[i].gameObject.SetActive(true);
                m_MovementInfo[i].SetData(m_SelectVipLevel);
                m_MovementInfo[i].gameObject.SetActive(activeState);
            }

            UpdateVipLevelChangeBtnState(m_SelectVipLevel);
            UpdateVipExpProgress();
            showVipHead();
            UpdateArrowBtnState();
        }

        private void UpdateVipLevelChangeBtnState(int vipLevel)
        {
            // The left arrow shows above level 1 and the right one below the maximum level, which
            // keeps arrow steps within 1..VipMaxLevel.
            this.m_LeftBtnObj.SetActive(vipLevel > 1);
            this.m_RightBtnObj.SetActive(vipLevel < VipDataManager.Instance.VipMaxLevel);
        }
        
        private void UpdateVipExpProgress()
        {
            // 当前VIP等级
            this.m_CurrentVipText.text = VipDataManager.Instance.VipLevel.ToString();
            
            // At the maximum level the bar is full and the info panel gives way to the max panel.
            if (VipDataManager.Instance.CheckVipLevelIsMax())
            {
                m_VipExpSlider.value = 1;
                m_VipExpRate.text = TextCsv.Load("UI_activity_desc_2", VipDataManager.Instance.VipExp, TextCsv.Load("UI_vip_3"));
                this.m_VipInfoPanel.SetActive(false);
                this.m_VipMaxPanel.SetActive(true);
                return;
            }

            this.m_VipInfoPanel.SetActive(true);
            this.m_VipMaxPanel.SetActive(false);
            
            var data = StaticData.GetData<VipObj>(VipDataManager.Instance.VipLevel);
            // The bar is the ratio of current experience to this level's exp; for example, 3000 of
            // 5000 fills it to 0.6 and leaves 2000 needed.
            var maxExp = (ulong) data.exp;
            // 升级所需经验进度
            m_VipExpSlider.value = (float)VipDataManager.Instance.VipExp / maxExp;
            // 下一VIP等级
            m_NextVipText.text = TextCsv.Load("UI_vip_18", (VipDataManager.Instance.VipLevel + 1));
            // 升级所需经验值
            var totalExp = maxExp - VipDataManager.Instance.VipExp;
            // Amounts above 99999 go to the second text as whole multiples of 10000 through
            // integer division: needing 250000 passes 25, while needing 12345 is shown as is.
            if (totalExp > 99999)
            {
                m_NeedExpText.gameObject.SetActive(false);
                m_NeedExpTextWanObj.SetActive(true);
                m_NeedExpTextWan.text = TextCsv.Load("UI_vip_16", totalExp / 10000);                
            }
            else
            {
                m_NeedExpText.gameObject.SetActive(true);
                m_NeedExpText.text = totalExp.ToString();
                m_NeedExpTextWanObj.SetActive(false);
            }
            // 经验进度说明
            m_VipExpRate.text = TextCsv.Load("UI_activity_desc_2", VipDataManager.Instance.VipExp, maxExp);
        }

        private void GotoChargeView()
        {
            // Only broadcasts VipEventGotoCharge on the EventBus; nothing in this view changes.
            EventBus.Instance.Dispatch(VipEventManager.VipEventGotoCharge);
        }

        private void OnGetFreeGift(SimpleEvent se)
        {
            // Only the page on screen is updated by this event.
            this.m_MovementInfo[m_CurrentMovementInfoIndex].SetFreeItemState(false);
            this.m_MovementInfo[m_CurrentMovementInfoIndex].SetFreeItemEffectState(false);
        }

        private void UpdateArrowBtnState()
        {
            // Arrow red dots come from HasGiftToGet for the shown level, queried with true for the
            // left arrow and false for the right one.
            RedDotCreater.Instance.SetRedDotState(VipDataManager.Instance.HasGiftToGet(m_SelectVipLevel, true), m_LeftBtnObj, Assets.Scripts.utils.RedPosition.Top_Right, Assets.Scripts.utils.RedDotType.NormalRed);    
            RedDotCreater.Instance.SetRedDotState(VipDataManager.Instance.HasGiftToGet(m_SelectVipLevel, false), m_RightBtnObj, Assets.Scripts.utils.RedPosition.Top_Right, Assets.Scripts.utils.RedDotType.NormalRed);
        }

        private void OnVipRedDotStateChanged(SimpleEvent se)
        {
            UpdateArrowBtnState();
        }

        private void StartInfoMovementAnim(bool isPlus, int lastIndex)
        {
            this.m_IsDisplayAnim = true;
            // The incoming page was already filled by UpdateMovementInfo. Both pages get
            // IsDisplayAnimation so their own clicks are ignored during the slide.
            this.m_MovementInfo[m_CurrentMovementInfoIndex].gameObject.SetActive(true);
            this.m_MovementInfo[m_CurrentMovementInfoIndex].IsDisplayAnimation = true;
            this.m_MovementInfo[lastIndex].IsDisplayAnimation = true;
            // Moving up (isPlus) brings the new page in from +x and pushes the old one to -x;
            // moving down mirrors this. With a width of 600, a right click tweens the new page
            // from x 600 to 0 and the old one from 0 to -600.
            var fromPos = m_HidePos;
            fromPos.x *= isPlus ? 1 : -1;
            this.m_MovementInfo[lastIndex].transform.localPosition = m_HidePos;
            var lastTargetPos = m_HidePos;
            lastTargetPos.x *= isPlus ? -1 : 1;
            
            // Only this tween's completion shows the arrows again and clears m_IsDisplayAnim; both
            // tweens use c_AnimTime.
            SuperTween.Instance.To(fromPos, m_DisplayPos, c_AnimTime, pos =>
            {
                this.m_MovementInfo[m_CurrentMovementInfoIndex].transform.localPosition = pos;
            },() =>
            {
                this.m_MovementInfo[m_CurrentMovementInfoIndex].transform.localPosition = m_DisplayPos;
                this.m_MovementInfo[m_CurrentMovementInfoIndex].IsDisplayAnimation = false;
                UpdateVipLevelChangeBtnState(this.m_SelectVipLevel);
                UpdateArrowBtnState();
                m_IsDisplayAnim = false;
            });
            
            SuperTween.Instance.To(m_DisplayPos, lastTargetPos, c_AnimTime, pos=>
            {
                this.m_MovementInfo[lastIndex].transform.localPosition = pos;
            },() =>
            {
                this.m_MovementInfo[lastIndex].transform.localPosition = lastTargetPos;
                this.m_MovementInfo[lastIndex].IsDisplayAnimation = false;
                // The outgoing page ends parked at the far side and inactive, ready to be the next
                // incoming page.
                this.m_MovementInfo[lastIndex].gameObject.SetActive(false);
            });
        }

        private void UpdateMovementInfo(bool isPlus)
        {
            var lastIndex = this.m_CurrentMovementInfoIndex;
            // Toggles between the two pages, 0 to 1 and 1 to 0; the click handler has already
            // stepped m_SelectVipLevel.
            this.m_CurrentMovementInfoIndex = (this.m_CurrentMovementInfoIndex + 1) % 2;
            this.m_MovementInfo[m_CurrentMovementInfoIndex].UpdateInfo(this.m_SelectVipLevel);
            StartInfoMovementAnim(isPlus, lastIndex);
        }

        private void Update()
        {
            // The timer always runs; passing the limit of the current state flips the bubble, and
            // both flips reset the timer.
            this.headDeltaTime += Time.deltaTime;
            if (this.isShowVipHeroHead)
            {
                if (this.headDeltaTime >= SHOW_DELTA_TIME)
                {
                    this.hideVipHead();
                }
            }
            else
            {
                if (this.headDeltaTime >= HIDE_DELTA_TIME)
                {
                    this.showVipHead();
                }
            }
        }
        /// <summary>
        /// The bubble text and head image follow the player's VIP level, not the page's. InitView
        /// calls this too, which restarts the 3-second display.
        /// </summary>
        private void showVipHead()
        {
            this.headDeltaTime = 0f;
            this.isShowVipHeroHead = true;
            this.Image_bubble_box.SetActive(true);
            this.head_vip_txt.text = TextCsv.Load(StaticData.GetData<VipObj>(VipDataManager.Instance.VipLevel).head_speak);
            TextureUtil.SetImageWithPng(this.Image_vip_head, StaticData.GetData<VipObj>(VipDataManager.Instance.VipLevel).head_icon, GameUIPath.Activity);
        }
        private void hideVipHead()
        {
            this.headDeltaTime = 0f;
            this.isShowVipHeroHead = false;
            this.Image_bubble_box.SetActive(false);
        }
        private void OnLeftBtnClicked()
        {
            // Clicks during a slide are ignored. The level is stepped first, the arrows are hidden
            // until the slide completes, and then the new page is filled and animated.
            if (this.m_IsDisplayAnim)
                return;
            SoundPlay.Instance.PlayEffectByID(5);
            this.m_SelectVipLevel--;
            HideBtns();
            UpdateMovementInfo(false);
        }

        private void OnRightBtnClicked()
        {
            if (this.m_IsDisplayAnim)
                return;
            SoundPlay.Instance.PlayEffectByID(5);
            this.m_SelectVipLevel++;
            HideBtns();
            UpdateMovementInfo(true);
        }

        private void HideBtns()
        {
            this.m_LeftBtnObj.SetActive(false);
            this.m_RightBtnObj.SetActive(false);
        }
    }
}
