/*
 * Runs one area button on the treasure map as a small state machine. The owning view calls Init
 * for a locked area, Setup with server data for an unlocked one, or NoConfig when no area exists.
 * Each of these sets State, whose setter toggles all the status images together. Input is polled
 * in Update rather than taken from UI events: a press and then a release must both raycast onto
 * this button's own polygon collider, and only then is OnBtnClicked raised with the last server
 * data given to Setup.
 */
using System;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using Object=UnityEngine.Object;
namespace game.modules.guild.guildTreasure
{
    public class WidgetTreasureSceneBtn : MonoBehaviour
    {
        [UIChild("Text_lock")]
        Text m_textType;                    //btn类型：buff灰色数字

        [UIChild("Image_lock_text")]
        GameObject m_objLockText;           //灰色字体

        [UIChild("collider")]
        PolygonCollider2D m_btnSelf;

        [UIChild("Image_nomal")]
        GameObject m_imgNormal;             //默认状态图片

        [UIChild("Image_select")]
        GameObject m_imgSelect;             //点中状态图片

        [UIChild("Image_boss")]
        GameObject m_imgBoss;               //boss战斗状态图片

        [UIChild("Image_xbz")]
        GameObject m_imgTreasuring;         //正在寻宝

        [UIChild("Image_bx")]
        GameObject m_imgFinishTreasure;     //寻宝完成

        [UIChild("Image_name_select")]
        GameObject m_imgNameSelect;         //选择区域名称图标

        [UIChild("Image_lock")]
        GameObject m_imgLock;               //锁状态图片

        /// <summary>
        /// Holds the last value given to State; the images only match it once the setter has run.
        /// </summary>
        ETreasureState m_state = ETreasureState.Lock;
        /// <summary>
        /// Set by Setup and passed unchanged to click listeners.
        /// </summary>
        ConsortiaTreasureInfo m_data;

        //有3种状态：
        //1、锁：
        //    状态1：当前公会等级不满足该区域解锁条件时不显示任何信息；
        //    状态2：满足解锁条件不满足前置区域解锁条件，显示前置区域解锁的条件；
        //2、解锁，并显示BOSS战信息；
        //3、BOSS战击杀之后，解锁可以继续寻宝：
        //    状态1，正在寻宝，显示倒计时，可加速或者领取；
        //    状态2，寻宝完成，点击可领取寻宝奖励
        private enum ETreasureState
        {
            NoArea,
            Lock,
            BossFight,
            CanTreasure,
            Treasuring,
            FinishTreasure,
        }

        public delegate void DOnBtnClicked(ConsortiaTreasureInfo data);
        public event DOnBtnClicked OnBtnClicked;

        public void Init(int areaId)
        {
            Area_Id = areaId;
            SocietyTreasureAreaObj areaData = StaticData.GetData<SocietyTreasureAreaObj>(areaId);
            // The default lock text shows the required guild level. It is replaced below only when
            // that level is met but the prerequisite area is still locked.
            m_textType.text = string.Format(GuildTextConst.TreasureSceneBtnText1, areaData.unlock_lv);
            if (GuildManager.Instance.Level >= areaData.unlock_lv && areaData.pre_id != 0 && !GuildManager.Instance.UnlockTreasureArea.Contains(areaData.pre_id))
            {
                SocietyTreasureAreaObj preAreaData = StaticData.GetData<SocietyTreasureAreaObj>(areaData.pre_id);
                m_textType.text = TextCsv.Load("UI_Common_Text_163", TextCsv.Load(preAreaData.area_name));
            }
            State = ETreasureState.Lock;
        }

        public void NoConfig()
        {
            State = ETreasureState.NoArea;
        }

        public void Setup(ConsortiaTreasureInfo data)
        {
            m_data = data;
            SocietyTreasureAreaObj areaData = StaticData.GetData<SocietyTreasureAreaObj>(data.area_id);
            // With boss HP at zero or less and no time left, the state is CanTreasure only when
            // hero_id is 0, and FinishTreasure otherwise. Zero HP with time left gives Treasuring,
            // and any HP left gives BossFight. For example, boss_hp 0 with left_time 120 gives
            // Treasuring.
            State = (data.boss_hp <= 0 && data.left_time <= 0 && data.hero_id == 0)
                    ? ETreasureState.CanTreasure
                    : (data.boss_hp <= 0)
                        ? ((data.left_time <= 0) ? ETreasureState.FinishTreasure : ETreasureState.Treasuring)
                        : ETreasureState.BossFight;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        ETreasureState State
        {
            get
            {
                return m_state;
            }
            set
            {
                // Lock and NoArea share the normal and lock images and differ only in the lock
                // text. Every other state shows the selected images. BossFight, Treasuring and
                // FinishTreasure each add one status image, while CanTreasure adds none.
                m_state = value;
                m_objLockText.SetActive(value == ETreasureState.Lock);
                m_imgNormal.SetActive(value == ETreasureState.Lock || value == ETreasureState.NoArea);
                m_imgSelect.SetActive(value != ETreasureState.Lock && value != ETreasureState.NoArea);
                m_imgNameSelect.SetActive(value != ETreasureState.Lock && value != ETreasureState.NoArea);
                m_imgBoss.SetActive(value == ETreasureState.BossFight);
                m_imgLock.SetActive(value == ETreasureState.Lock || value == ETreasureState.NoArea);
                m_imgFinishTreasure.SetActive(value == ETreasureState.FinishTreasure);
                m_imgTreasuring.SetActive(value == ETreasureState.Treasuring);
            }
        }

        public int Area_Id { get; set; }

        void Awake()
        {
            this.InitAllChildren();
            // All images start hidden, so nothing shows until the owner sets a state.
            m_objLockText.SetActive(false);
            m_imgNormal.SetActive(false);
            m_imgSelect.SetActive(false);
            m_imgNameSelect.SetActive(false);
            m_imgBoss.SetActive(false);
            m_imgLock.SetActive(false);
            m_imgFinishTreasure.SetActive(false);
            m_imgTreasuring.SetActive(false);
        }
        /// <summary>
        /// True from a press on this button's collider while it is neither Lock nor NoArea, until
        /// the next release.
        /// </summary>
        bool isChoose;
        void Update()
        {
            // Skips all input while the panel manager says the treasure scene is not receiving 3D
            // mouse events.
            if (!DOAUIPanelManager.Instance.Recieve3DMouseEvent(ModuleVoAssemble.guildTreasureScene))
            {
                return;
            }

            //鼠标单击事件
            if (Input.GetMouseButtonDown(0)&&!isChoose)
            {
                // The screen point is converted through the UI camera and cast with a zero
                // direction, so only colliders overlapping that point are hit.
                Vector2 ros = (Vector2)DOALayerManager.Instance.CameraUi1.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D[] hits = Physics2D.RaycastAll(ros, Vector2.zero);
                for (int i = 0; i < hits.Length; i++)
                {
                    // Only the first hit in the array is looked at; if another collider comes
                    // first, this button ignores the click.
                    if (i > 0)
                    {
                        break;
                    }
                    if (hits[i].collider == null)
                    {
                        return;
                    }
                    if (hits[i].collider == m_btnSelf)
                    {
                        if (State == ETreasureState.Lock || State == ETreasureState.NoArea)
                        {
                            return;
                        }
                        isChoose = true;
                    }
                }
            }
            if (Input.GetMouseButtonUp(0)&&isChoose)
            {
                isChoose = false;
                Vector2 ros = (Vector2)DOALayerManager.Instance.CameraUi1.ScreenToWorldPoint(Input.mousePosition);
                RaycastHit2D[] hits = Physics2D.RaycastAll(ros, Vector2.zero);
                for (int i = 0; i < hits.Length; i++)
                {
                    if (i > 0)
                    {
                        break;
                    }
                    if (hits[i].collider == null)
                    {
                        return;
                    }
                    // The release must land on this same collider; releasing anywhere else cancels
                    // the click.
                    if (hits[i].collider == m_btnSelf)
                    {
                        if (State == ETreasureState.Lock || State == ETreasureState.NoArea)
                        {
                            return;
                        }

                        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                        if (OnBtnClicked != null)
                        {
                            // Passes the data from the last Setup call; the owner uses it to
                            // choose which view to open next.
                            OnBtnClicked(m_data);
                        }
                        // The press is cleared on every release, wherever it lands.
                        isChoose = false;
                    }
                }
            }
        }
    }

}
