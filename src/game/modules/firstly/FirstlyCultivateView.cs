/*
 * Drives a hero cultivation panel: the player browses teams of heroes from static config, sees one
 * hero's favor quality, level and experience, feeds experience items, and asks the server for
 * quality upgrades. Awake binds the UI children, builds the item slots and lists the teams that
 * have at least one hero. Open starts a coroutine that waits for Awake, then ChangeTeam fills the
 * hero list and calls RefreshHeroInfo, which runs RefreshItemData and then
 * RefreshAttributePanelData. That order matters: RefreshItemData moves the current quality and
 * level into the "last" fields that RefreshAttributePanelData compares to choose its effects.
 * Server replies repeat that pair and may open a confirmation panel.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.timer;
using game.common.ui;
using game.common.ui.events;
using game.data;
using game.modules.fashion;
using MsgPb;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.common.ui;
using Yielders = utils.Yielders;
using UiUtils = utils.UiUtils;
using CommonTool = AssemblyCSharp.CommonTool;

namespace game.modules.firstly
{
    public class FirstlyCultivateView : ViewBase
    {
        #region ---------------成员变量---------------------------
        // 属性相加动画高度
        private const float c_AttrUnitHeight = 30f;

        // 经验增加动画只显示最大数量次数
        private const int c_ExpAnimTextNumMax = 3;

        //经验增加动画时间
        private const float c_ExpAddedAnimTime = 0.15f;

        //显示的最大经验道具个数
        [UIList("Panel_exp_item_pos", 1, 3)]
        private List<Transform> m_ExpItemPosList;

        /// <summary>
        /// Number of item slots; Awake sets it from the bound position list, and the item arrays
        /// and the per-team item_id lookup are sized by it.
        /// </summary>
        private int m_ExpItemPosNum = 0;

        //经验道具的预设Obj
        [UIChild("Exp_item_cell")]
        private GameObject m_ExpItemObj;

        //展示英雄的的图像
        [UIChild("Image_hero")]
        private GameObject m_HeroImage;

        //"**先手值"标题图像
        [UIChild("Image_sente_title4")]
        private GameObject m_SenteTitleImage;
        

        //先手值标题更换时的动画特效
        [UIChild("eff_sente_title_change")]
        private GameObject m_SenteTitleChangeEffect;

        //先手值标题的渐变白条闪烁效果
        [UIChild("eff_UISenteLikePrefab_icon")]
        private GameObject m_SenteTitleEffect;

        //先手值标题的渐变白条的图标的颜色
        [UIChild("Image_eff_UISenteLikePrefab_icon")]
        private Image m_SenteTitleEffectIcon;

        //下方属性展示具体内容的预设Obj
        [UIChild("AttributeInfoCell")]
        private GameObject m_AttributeInfoCell;

        //"**先手值"标题下方的英雄好感度等级
        [UIChild("Text_lv_num")]
        private Text m_SenteLvText;

        //"**先手值"标题下面一行的先手值数量
        [UIChild("Text_sente_xsz_num")]
        private Text m_SenteNumText;

        //表示好感经验的slider
        [UIChild("Panel_debris")]
        private Slider m_DebrisSlider;

        //满经验的时候挂在进度条上的动态效果
        [UIChild("eff_UISenteLikePrefab_jyt")]
        private GameObject m_LikingDegreeEffect;

        //好感度升阶按钮上的动态效果
        [UIChild("eff_UISenteLikePrefab_anniu")]
        private GameObject m_FavorBtnLvUpEffect;

        //显示好感经验文字
        [UIChild("Text_debris_num")]
        private Text m_DebrisNumText;

        //显示好感经验文字
        [UIChild("Text_debris_num")]
        private GameObject m_DebrisNumTextObj;

        //好感度经验满时候显示的文字
        [UIChild("Text_debris_exp_max")]
        private GameObject m_DebrisExpMaxTextObj;

        //显示全部属性的list
        [UIChild("attr_list")]
        private SuperList m_AttributeList;

        //显示的未解锁的提示文字
        [UIChild("Text_whd")]
        private GameObject m_NotGetHeroText;

        //好感度升阶按钮
        [UIChild("btn_tshg")]
        private Button m_BtnFavorLvUp;

        //"**先手值"标题下面一行的那个属性加成
        [UIChild("Panel_attributes")]
        private GameObject m_PanelAttributes;

        //好感度满级后的下一等级属性加成的图片（就是那个显示好感度加成的底框）
        [UIChild("Canvas_attribute_next")]
        private GameObject m_NextAttrPanel;

        //好感度满级后的下一等级属性加成的图片（就是那个显示好感度加成的底框）
        [UIChild("Canvas_attribute_next")]
        private Transform m_NextAttrPanelTrans;

        //下一等级的属性加成
        [UIChild("NextAttributeInfoCell")]
        private UIPropertyCell m_NextAttrInfoCell;

        //英雄展示的list
        [UIChild("hero_list")]
        private SuperList m_HeroList;

        //左箭头
        [UIChild("Image_arrows_left")]
        private GameObject m_LeftArrow;

        //右箭头
        [UIChild("Image_arrows_right")]
        private GameObject m_RightArrow;

        //说话框的图片
        [UIChild("Image_bubble")]
        private GameObject m_BubbleImage;

        //说话框的文字
        [UIChild("Text_bubble")]
        private Text m_BubbleText;

        //立绘后面的旋转光圈 圣光-光明 的图标
        [UIChild("eff_UISenteLikePrefab_sydj2")]
        private GameObject m_Sydj2Effect;

        //数字增加的动画显示
        [UIList("Text_anim_", 1, 3)]
        private List<Text> m_ExpAnimTextList;

        /// <summary>
        /// Same three Text_anim_ children as m_ExpAnimTextList, bound again as GameObjects so their
        /// active state can mark whether a slot is busy.
        /// </summary>
        [UIList("Text_anim_", 1, 3)]
        private List<GameObject> m_ExpAnimTextObjList;

        /// <summary>
        /// Same three children again as Transforms, moved by ExpAnimDetail.
        /// </summary>
        [UIList("Text_anim_", 1, 3)]
        private List<Transform> m_ExpAnimTextTransList;

        /// <summary>
        /// Original colours of the floating texts, captured in Awake so each animation can restore
        /// full alpha after a previous fade left it at zero.
        /// </summary>
        private List<Color> m_ExpAnimTextColorList = new List<Color>();

        //好感度 **之堂
        [UIChild("Text_hjsn")]
        private GameObject m_HjsnText;


        //好感度 测辰王座
        [UIChild("Text_ccwd")]
        private GameObject m_CcwdText;

        //好感度 立星殿之间
        [UIChild("Text_lxybd")]
        private GameObject m_LxybdText;


        //好感度 往昔之殿
        [UIChild("Text_whrz")]
        private GameObject m_WhrzText;


        //好感度 储辉储藏
        [UIChild("Text_cfcz")]
        private GameObject m_CfczText;


        //好感度 真意圣阶
        [UIChild("Text_zysj")]
        private GameObject m_ZysjText;


        //好感度 空临如璋岱
        [UIChild("Text_klrzd")]
        private GameObject m_KlrzdText;


        //好感度 达曼界殿
        [UIChild("Text_dmjs")]
        private GameObject m_DmjsText;


        //一键赠送
        [UIChild("btn_yjzs")]
        private GameObject m_BtnYjzs;


        //一键赠送图片动画
        [UIChild("Image_item_anim")]
        private GameObject m_ItemAnimImgObj;

        //一键赠送图片动画图片
        [UIChild("Image_item_anim")]
        private Image m_ItemAnimImg;

        //未获得英雄的标识
        [UIChild("Image_swhd")]
        private GameObject m_NoGetHero;

        //英雄名字
        [UIChild("Text_name")]
        private Text m_HeroNameTxt;

        /// <summary>
        /// Set by Awake; OpenView waits on it so Open may be called before Awake has bound the
        /// children.
        /// </summary>
        private bool m_IsInitialized;

        /// <summary>
        /// Hero type id read from the server hero data in RefreshItemData; it is only written here
        /// and stays unchanged when the hero is not owned.
        /// </summary>
        public int HeroTypeId { get; set; }

        /// <summary>
        /// Cached singleton that holds the favor tables and per-hero favor data used by every
        /// refresh method.
        /// </summary>
        private FirstActionValueManager m_FirstActionValueManager;

        /// <summary>
        /// Config row of the hero being shown; set by RefreshHeroInfo and read by every later
        /// refresh and request.
        /// </summary>
        private HeroObj m_HeroObj;

        /// <summary>
        /// Team currently shown; its item_id array supplies the item for each slot and its name
        /// picks the title text.
        /// </summary>
        private HeroFirstlyTeamObj m_HeroFirstlyTeamObj;

        /// <summary>
        /// Instantiated item cells, one per slot position, kept so their components stay parented
        /// under the slots.
        /// </summary>
        private GameObject[] m_ExpItemObjArray;

        /// <summary>
        /// Non-zero hero ids of the current team in config order; list cell indices and the index
        /// passed to ChangeTeam refer to this list.
        /// </summary>
        private List<int> m_HeroIdList = null;

        /// <summary>
        /// Item components of the instantiated cells, re-initialised by RefreshItemData for each
        /// hero.
        /// </summary>
        private FirstlyExpGoodsItem[] m_ExpItemArray;

        /// <summary>
        /// Text keys for the speech bubble, taken from the hero's quality row; only filled when the
        /// hero is owned.
        /// </summary>
        private string[] m_SpeekInfosArray;

        /// <summary>
        /// Layout position of the next-level panel captured in Awake; each refresh offsets from it
        /// so offsets never accumulate.
        /// </summary>
        private Vector3 m_DefaultNextAttrPanelPos;

        private GameObject m_BtnFavorLvUpObj;

        /// <summary>
        /// True when the server hero data has this config id; it gates speech, item use, buttons
        /// and the whole attribute panel.
        /// </summary>
        private bool m_IsHasHero;

        /// <summary>
        /// Favor experience within the current level, from the server or advanced locally by
        /// ChangeExp.
        /// </summary>
        private int m_FavorExp = 0;

        /// <summary>
        /// Quality before the latest refresh; a difference from m_FavorQuality plays the title
        /// effect and opens the confirmation panel once.
        /// </summary>
        private int m_LastFavorQuality = 0;

        private int m_FavorQuality = 0;

        /// <summary>
        /// Favor level inside the current quality.
        /// </summary>
        private int m_FavorLv = 0;

        /// <summary>
        /// Level last seen by the attribute panel; when the new level is higher, the level-up
        /// effects play and it is brought up to date.
        /// </summary>
        private int m_LastFavorLvForAnim = 0;

        /// <summary>
        /// Id of the pending five-second hide of the bubble, or 0 when none is pending, so repeated
        /// speech does not stack hides.
        /// </summary>
        private int m_SpeekId = 0;

        /// <summary>
        /// Total first-action value captured before the hero data is updated, so the confirmation
        /// panel can show before and after.
        /// </summary>
        private int m_LastSenteNum = 0;

        /// <summary>
        /// True while the item fly-in tweens run; Close and Back use it to remove those tweens.
        /// </summary>
        private bool m_IsGiveFavorItemAnimDisplaying = false;

        /// <summary>
        /// Ids of the two fly-in tweens, position and scale.
        /// </summary>
        private int[] m_GiveFavorItemAnimId = new int[2];

        private Transform m_ItemAnimImgTrans;

        /// <summary>
        /// Attribute id of the next level's bonus, read before the favor data is updated; sent with
        /// the change_value event after a level rise.
        /// </summary>
        private int m_CurrentChangedAttrIndex;

        //动画的时候，经验数字放大的时候用的中间缩放大小
        private readonly Vector3 m_AnimTmpScale = new Vector3(1.5f, 1.5f, 1.5f);

        //经验数字增加的动画，运动的位置
        private readonly Vector3 c_ExpAnimTargetPos = new Vector3(0f, 30f, 0f);

        //数字增加的动画显示

        private Dictionary<int, string> m_AnimTextStrDic = new Dictionary<int, string>();

        //点击升阶，用作比较升阶前后的先手值加成信息， 动画效果可能没法播放完毕按到退出，所以用备份数据
        private FirstlyCultivateViewModel m_ModelBackup;

        /// <summary>
        /// Position of the shown team in m_TeamIdList; the arrows move it by one.
        /// </summary>
        private int m_CurrentTeamIdINdex;

        /// <summary>
        /// Ids of config teams that have at least one non-zero hero id, in config order.
        /// </summary>
        private List<int> m_TeamIdList = new List<int>();

        /// <summary>
        /// Count of m_TeamIdList, used as the right arrow's bound.
        /// </summary>
        private int m_TeamNum;

        #endregion

        #region ---------------成员方法---------------------------
        public FirstlyCultivateView()
        {
        }

        /// <summary>
        /// Binds children, prepares animation texts and item slots, wires input, and builds the
        /// team list once per instance.
        /// </summary>
        private void Awake()
        {
            // Must run first; every UIChild and UIList field below is null until it has bound
            // them.
            this.InitAllChildren();

            this.m_FirstActionValueManager = FirstActionValueManager.Instance;

            // Saves each floating text's colour and hides it, so an inactive text means a free
            // animation slot.
            for (int i = 0; i < c_ExpAnimTextNumMax; i++)
            {
                this.m_ExpAnimTextColorList.Add(this.m_ExpAnimTextList[i].color);
                this.m_ExpAnimTextObjList[i].SetActive(false);
            }

            this.m_Sydj2Effect.SetActive(false);

            // Stored before any refresh moves the panel.
            this.m_DefaultNextAttrPanelPos = this.m_NextAttrPanelTrans.localPosition;
            this.m_ItemAnimImgTrans = this.m_ItemAnimImgObj.transform;

            this.m_ExpItemPosNum = this.m_ExpItemPosList.Count;
            this.m_ExpItemArray = new FirstlyExpGoodsItem[this.m_ExpItemPosNum];
            this.m_ExpItemObjArray = new GameObject[this.m_ExpItemPosNum];

            // One cell per slot is cloned from the template, reset to the slot's origin and unit
            // scale, and its item component is kept for later Init calls.
            for (int i = 0; i < this.m_ExpItemPosNum; i++)
            {
                this.m_ExpItemObjArray[i] = Instantiate(this.m_ExpItemObj);
                this.m_ExpItemObjArray[i].SetActive(true);
                this.m_ExpItemObjArray[i].transform.SetParent(this.m_ExpItemPosList[i], false);
                this.m_ExpItemObjArray[i].transform.localPosition = Vector3.zero;
                this.m_ExpItemObjArray[i].transform.localScale = Vector3.one;
                this.m_ExpItemArray[i] = this.m_ExpItemObjArray[i].GetComponent<FirstlyExpGoodsItem>();
            }

            m_HeroList.CellClickIndexHandle = CellClickIndexHandle;

            UIEventListener.Get(this.m_LeftArrow).onClick = this.OnLeftClick;
            UIEventListener.Get(this.m_RightArrow).onClick = this.OnRightClick;
            UIEventListener.Get(this.m_HeroImage).onClick = this.OnHeroImageClick;
            UIEventListener.Get(this.m_BtnYjzs).onClick = OnYjzsBtnClicked;

            this.m_BtnFavorLvUpObj = this.m_BtnFavorLvUp.gameObject;
            UIEventListener.Get(this.m_BtnFavorLvUpObj).onClick = this.OnFavorLvUpBtnClicked;

            // Both buttons start without the grey mask; later refreshes switch the mask on or off
            // by state.
            UiUtils.SetGaryMaskMaterial(this.m_BtnFavorLvUpObj,false);
            UiUtils.SetGaryMaskMaterial(this.m_BtnYjzs,false);



            // The team list below is still built in this same Awake call, before any waiting
            // coroutine can resume.
            this.m_IsInitialized = true;
            // The templates are hidden once the clones exist, so only the per-slot copies show.
            this.m_ExpItemObj.SetActive(false);
            this.m_AttributeInfoCell.SetActive(false);
            List<HeroFirstlyTeamObj> heroFirstlyTeamList = StaticData.GetList<HeroFirstlyTeamObj>();
            // A team is kept if any of its hero ids is non-zero; the break stops after the first
            // one so each team is added once.
            for (int i = 0; i < heroFirstlyTeamList.Count; i++)
            {
                HeroFirstlyTeamObj heroFirstlyTeamObj = heroFirstlyTeamList[i];
                int heroNum = heroFirstlyTeamObj.hero_id.Length;
                for (int x = 0; x < heroNum; x++)
                {
                    int heroId = heroFirstlyTeamObj.hero_id[x];
                    if (heroId != 0)
                    {
                        m_TeamIdList.Add(heroFirstlyTeamObj.ID);
                        break;
                    }
                }
            }
            m_TeamNum = m_TeamIdList.Count;
        }

        /// <summary>
        /// Stops the fly-in tweens, then closes only if no floating "+n" text is visible; otherwise
        /// it returns without closing and the speech timer stays registered.
        /// </summary>
        public override void Close()
        {
            // The flag and the icon are not reset here; OpenView resets both on the next open.
            if (m_IsGiveFavorItemAnimDisplaying)
            {
                for (int i = 0; i < m_GiveFavorItemAnimId.Length; ++i)
                {
                    SuperTween.Instance.Remove(m_GiveFavorItemAnimId[i]);
                }
            }

            for (int i = 0; i < c_ExpAnimTextNumMax; i++)
            {
                if (m_ExpAnimTextObjList[i].activeSelf)
                {
                    return;
                }
            }

            base.Close();

            // Stops the repeating speech timer registered by OpenView.
            TimerManager.Instance.UnRegister(ChangeSpeek);
        }



        /// <summary>
        /// Like Close it stops the fly-in tweens, but it also drops the backup model, so the next
        /// Open starts from the model passed in.
        /// </summary>
        public override void Back()
        {
            if (m_IsGiveFavorItemAnimDisplaying)
            {
                for (int i = 0; i < m_GiveFavorItemAnimId.Length; ++i)
                {
                    SuperTween.Instance.Remove(m_GiveFavorItemAnimId[i]);
                }
            }

            // Clearing this makes OpenView adopt the next model instead of reusing the last
            // selection.
            this.m_ModelBackup = null;

            base.Back();
        }

        /// <summary>
        /// Waits for Awake, opens the base view, then selects the model's team and hero and starts
        /// the speech timer.
        /// </summary>
        IEnumerator OpenView(PanelModelBase model)
        {
            while (!this.m_IsInitialized)
            {
                yield return null;
            }

            base.Open(model);

            this.m_ItemAnimImgObj.SetActive(false);
            this.m_IsGiveFavorItemAnimDisplaying = false;

            // The backup is taken only when empty, so reopening after Close keeps the last team
            // and hero chosen, which ChangeTeam and cell clicks write back into it.
            if (m_ModelBackup == null)
            {
                m_ModelBackup = model as FirstlyCultivateViewModel;
            }
            SuperScrollRect heroListSuperScrollRect = m_HeroList.gameObject.GetComponent<SuperScrollRect>();
            // Scrolling of the hero list is turned off; the arrows and cell clicks are the only
            // ways to change the selection.
            heroListSuperScrollRect.enabled = false;
            int index =0;
            // Counts non-zero ids before the chosen hero, giving its position in the filtered list
            // ChangeTeam builds; for ids {0, 7, 0, 9} and hero 9 the index is 1.
            for (int i = 0; i < m_ModelBackup.heroFirstlyTeamObj.hero_id.Length; i++)
            {
                int heroId = m_ModelBackup.heroFirstlyTeamObj.hero_id[i];
                if (heroId > 0)
                {                    
                    if (heroId == m_ModelBackup.heroid)
                    {
                        break;
                    }
                    index++;
                }
            }
            // Position of this team among the listed teams, used as the start point for the
            // arrows.
            m_CurrentTeamIdINdex = m_TeamIdList.FindIndex(teamId => {
                return teamId == m_ModelBackup.heroFirstlyTeamObj.ID;
            });
            
            ChangeTeam(m_ModelBackup.heroFirstlyTeamObj.ID, index,0);
            // Repeating timer with interval 10 that shows a new speech line; Close unregisters it.
            TimerManager.Instance.Register(ChangeSpeek, 10, true);
        }

        /// <summary>
        /// Only starts the coroutine, so the view becomes ready on a later frame if Awake has not
        /// run yet.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            StartCoroutineManager.Start(OpenView(model));
        }

        public override void ShowRedDot()
        {
            base.ShowRedDot();
            m_HeroList.RefreshRedDot();
        }

        /// <summary>
        /// Shows one team and selects the hero at index within its non-zero ids; clickType 1 or 2
        /// means the call came from the left or right arrow, 0 means no arrow.
        /// </summary>
        private void ChangeTeam(int id,int index, int clickType)
        {
            HeroFirstlyTeamObj heroFirstlyTeamObj = StaticData.GetData<HeroFirstlyTeamObj>(id);
            List<int> heroIdList = new List<int>();
            for (int i = 0; i < heroFirstlyTeamObj.hero_id.Length; i++)
            {
                if (heroFirstlyTeamObj.hero_id[i] != 0)
                {
                    heroIdList.Add(heroFirstlyTeamObj.hero_id[i]);
                }
            }

            // A team with no heroes is skipped by stepping again in the same direction; with
            // clickType 0 nothing changes and the previous team stays shown.
            if (heroIdList.Count == 0)
            {
                if (clickType == 1)
                {
                    OnLeftClick(null);
                }
                else if (clickType == 2)
                {
                    OnRightClick(null);
                }
                return;
            }
            m_HeroFirstlyTeamObj = heroFirstlyTeamObj;
            m_HeroIdList = heroIdList;
            // The backup model follows the selection, so a later reopen after Close returns here.
            m_ModelBackup.heroFirstlyTeamObj = heroFirstlyTeamObj;
            m_ModelBackup.heroid = m_HeroIdList[index];
            m_HeroList.SetData(m_HeroIdList);
            m_HeroList.SetSelectedIndex(index);


            // All team title texts are hidden first, so only the one that matches the team's name
            // key shows; an unknown key leaves none visible.
            m_HjsnText.SetActive(false);
            m_CcwdText.SetActive(false);
            m_LxybdText.SetActive(false);
            m_WhrzText.SetActive(false);
            m_CfczText.SetActive(false);
            m_ZysjText.SetActive(false);
            m_KlrzdText.SetActive(false);
            m_DmjsText.SetActive(false);
            string text = TextCsv.Load(m_HeroFirstlyTeamObj.name);
            switch (m_HeroFirstlyTeamObj.name)
            {
                case "name_team_01":
                    {
                        m_HjsnText.SetActive(true);
                        m_HjsnText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_02":
                    {
                        m_CcwdText.SetActive(true);
                        m_CcwdText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_03":
                    {
                        m_LxybdText.SetActive(true);
                        m_LxybdText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_04":
                    {
                        m_WhrzText.SetActive(true);
                        m_WhrzText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_05":
                    {
                        m_CfczText.SetActive(true);
                        m_CfczText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_06":
                    {
                        m_ZysjText.SetActive(true);
                        m_ZysjText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_07":
                    {
                        m_KlrzdText.SetActive(true);
                        m_KlrzdText.GetComponent<Text>().text = text;
                    }
                    break;
                case "name_team_08":
                    {
                        m_DmjsText.SetActive(true);
                        m_DmjsText.GetComponent<Text>().text = text;
                    }
                    break;
                default:
                    break;
            }




            // Loads the selected hero last, after the list and title reflect the new team.
            this.RefreshHeroInfo(m_HeroIdList[index]);
        }

        // 定时改变英雄对话
        private void ChangeSpeek()
        {
            // Does nothing for heroes not owned, which leaves the bubble hidden.
            if (m_IsHasHero)
            {
                m_BubbleImage.SetActive(true);
                // Picks a random line. The integer Random.Range excludes its upper bound, so the
                // index stays inside the array.
                this.m_BubbleText.text = TextCsv.Load(m_SpeekInfosArray[UnityEngine.Random.Range(0, m_SpeekInfosArray.Length)]);

                // 5秒后隐藏对话框
                if (m_SpeekId == 0)
                {
                    m_SpeekId = SuperTween.Instance.DelayCall(5f, delegate
                    {
                        m_BubbleImage.SetActive(false);
                        m_SpeekId = 0;
                    });
                }
            }
        }

        /// <summary>
        /// True when the current experience fills the last level of the current quality, as the
        /// manager decides from quality, level and experience.
        /// </summary>
        public bool IsFavorLevelMax()
        {
            return this.m_FirstActionValueManager.IsQualityLvMax(this.m_FavorQuality, this.m_FavorLv, this.m_FavorExp);
        }

        /// <summary>
        /// Adds experience locally, shows a "+n" text, and raises the level while the experience
        /// covers each level's need and the quality's max level is not passed.
        /// </summary>
        public void ChangeExp(int num)
        {
            this.m_FavorExp += num;

            DisplayExpAnim(num);

            int tempLv = this.m_FavorLv;

            // Example: level 2 needs 50, level 3 needs 80, experience becomes 90. 90 ≥ 50 gives
            // level 3 with 40 left, and 40 < 80 stops the loop. At the max level the surplus is
            // kept rather than spent.
            while (true)
            {
                int tempExp = this.m_FirstActionValueManager.GetQualityLvExp(this.m_FavorQuality, tempLv);
                if (this.m_FavorExp >= tempExp)
                {
                    int tempLvMax = this.m_FirstActionValueManager.GetQualityMaxLv(this.m_FavorQuality);
                    if (tempLv >= tempLvMax)
                    {
                        break;
                    }

                    this.m_FavorExp -= tempExp;
                    tempLv += 1;
                    // Read before the update, so it names the attribute the level just gained
                    // unlocks.
                    this.m_CurrentChangedAttrIndex = this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).NextLvAttrInfo.AttrId;
                    // Moves the manager's favor data to the new level so the next loop reads the
                    // next level's bonus.
                    this.m_FirstActionValueManager.UpdateHeroFavorInfo(this.m_HeroObj.ID, this.m_FavorQuality, tempLv);

                    if (this.m_FirstActionValueManager.IsQualityLvMax(this.m_FavorQuality, tempLv, this.m_FavorExp))
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // Only the level is written back here; the panel changes when
            // RefreshAttributePanelData runs next.
            this.m_FavorLv = tempLv;
        }

        /// <summary>
        /// Uses the first hidden floating text; when all three are busy the gain is not shown.
        /// </summary>
        private void DisplayExpAnim(int expNum)
        {
            for (int i = 0; i < c_ExpAnimTextNumMax; i++)
            {
                if (m_ExpAnimTextObjList[i].activeSelf)
                {
                    continue;
                }

                m_ExpAnimTextObjList[i].SetActive(true);
                // "+n" strings are cached per amount, so repeated gains of the same size reuse one
                // string.
                if (!m_AnimTextStrDic.ContainsKey(expNum))
                {
                    m_AnimTextStrDic[expNum] = "+" + expNum;
                }
                m_ExpAnimTextList[i].text = m_AnimTextStrDic[expNum];
                StartCoroutineManager.Start(ExpAnimDetail(m_ExpAnimTextList[i], m_ExpAnimTextObjList[i], m_ExpAnimTextTransList[i], m_ExpAnimTextColorList[i]));
                break;
            }
        }

        /// <summary>
        /// Moves a text up 30 units over 0.15s; halfway in it starts a 0.15s fade to clear, then
        /// hides the text, which frees its slot.
        /// </summary>
        private IEnumerator ExpAnimDetail(Text animText, GameObject animObj, Transform animTrans, Color animTextColor)
        {
            // The colour is a struct copy from the saved list, so setting alpha here never changes
            // the saved value.
            animTextColor.a = 1;
            animText.color = animTextColor;
            SuperTween.Instance.To(Vector3.zero, this.c_ExpAnimTargetPos, c_ExpAddedAnimTime, delegate (Vector3 pos)
            {
                animTrans.localPosition = pos;
            }, delegate
            {
                animTrans.localPosition = this.c_ExpAnimTargetPos;
            });
            yield return Yielders.WaitForSeconds(0.5f * c_ExpAddedAnimTime);
            SuperTween.Instance.To(1.0f, 0f, c_ExpAddedAnimTime, delegate (float alpha)
            {
                animTextColor.a = alpha;
                animText.color = animTextColor;
            }, delegate
            {
                animTextColor.a = 0;
                animText.color = animTextColor;
                animObj.SetActive(false);
            });
        }

        /// <summary>
        /// Loads one hero's config, ownership and portrait, then refreshes speech, items and
        /// attributes for it.
        /// </summary>
        public void RefreshHeroInfo(int heroid)
        {
            this.m_HeroObj = StaticData.GetData<HeroObj>(heroid);


            // Ownership is decided only by whether the hero data manager finds this config id.
            this.m_IsHasHero = HeroDataManager.Instance.getHeroDataByConfigId(this.m_HeroObj.ID) != null;


            FashionData fashionData;
            if (this.m_IsHasHero)
            {
                fashionData = HeroDataManager.Instance.getHeroDataByConfigId(this.m_HeroObj.ID).fashionData;
            }
            else
            {
                // Heroes not owned show the default outfit from config, drawn with a grey mask
                // below.
                fashionData = FashionTools.GetHeroDefaultFashionFromConfig(heroid);
            }
            TextureUtil.SetImageWithPng(m_HeroImage, fashionData.DrawCardIcon, GameUIPath.CardHero, () => {
                m_HeroImage.GetComponent<Image>().SetNativeSize();
            });
            UiUtils.SetGrayMaskNew(this.m_HeroImage, !this.m_IsHasHero, true);
            m_NoGetHero.SetActive(!this.m_IsHasHero);
            SetHeroName();
            m_BubbleImage.SetActive(this.m_IsHasHero);
            if (this.m_IsHasHero)
            {
                m_SpeekInfosArray = StaticData.GetData<HeroFirstlySpeakObj>(this.m_HeroObj.quality_id).speak_test;
                ChangeSpeek();
            }
            // Both refreshes get true, so the "last" fields are set equal to the new values and no
            // change effects play when switching heroes.
            RefreshItemData(true);
            RefreshAttributePanelData(true);
        }

        /// <summary>
        /// 按资质颜色显示英雄名字
        /// </summary>
        private void SetHeroName()
        {
            // 资质颜色
            string color = string.Empty;
            // Integer division by 10 picks the tier, so 134 gives 13 and purple; values outside
            // 110–159 give an empty colour string.
            if(m_HeroObj.aptitude_color / 10 == 11)
            {
                color = ColorConst.GreenStr;
            }
            else if (m_HeroObj.aptitude_color / 10 == 12)
            {
                color = ColorConst.BlueStr;
            }
            else if (m_HeroObj.aptitude_color / 10 == 13)
            {
                color = ColorConst.PurpleStr;
            }
            else if (m_HeroObj.aptitude_color / 10 == 14)
            {
                color = ColorConst.OrangeStr;
            }
            else if (m_HeroObj.aptitude_color / 10 == 15)
            {
                color = ColorConst.RedStr;
            }
            m_HeroNameTxt.text = string.Format("<color={0}>{1}</color>", color, TextCsv.Load(m_HeroObj.name)) ;
        }


        /// <summary>
        /// Flies an item icon from the clicked item to the experience bar while it shrinks from
        /// double size to nothing; a second call during the flight is ignored.
        /// </summary>
        public void GiveFavorItemAnim(GameObject imageObj, string imageName)
        {
            if (this.m_ItemAnimImgObj.activeSelf)
            {
                return;
            }

            // Both ends are converted into the coordinate space of the shared UI canvas so the
            // icon can move between them.
            Vector2 start = CommonTool.GetVector2ByOtherRect(imageObj.transform.position, DOALayerManager.Instance.CanvasUi1);
            Vector2 end = CommonTool.GetVector2ByOtherRect(this.m_DebrisSlider.gameObject.transform.position, DOALayerManager.Instance.CanvasUi1);

            this.m_ItemAnimImgObj.SetActive(true);
            m_IsGiveFavorItemAnimDisplaying = true;
            TextureUtil.SetImageWithPng(this.m_ItemAnimImgObj, imageName,GameUIPath.GoodsIcon);
            // Both tween ids are stored so Close and Back can remove the tweens mid-flight.
            this.m_GiveFavorItemAnimId[0] = SuperTween.Instance.To(start, end, 0.5f, delegate (Vector2 value)
            {
                (this.m_ItemAnimImgTrans as RectTransform).anchoredPosition = value;
            }, delegate
            {
                (this.m_ItemAnimImgTrans as RectTransform).anchoredPosition = end;
            });

            this.m_GiveFavorItemAnimId[1] = SuperTween.Instance.To(Vector3.one * 2f, Vector3.zero, 0.5f, delegate (Vector3 value)
            {
                this.m_ItemAnimImgTrans.localScale = value;
            }, delegate
            {
                // The scale tween ends the effect and clears the flag; both tweens last 0.5s.
                this.m_ItemAnimImgTrans.localScale = Vector3.zero;
                this.m_ItemAnimImgObj.SetActive(false);
                m_IsGiveFavorItemAnimDisplaying = false;
            });
        }

        /// <summary>
        /// Fills the item slots and, for an owned hero, pulls level, experience and quality from
        /// the server data after saving the previous values for RefreshAttributePanelData.
        /// </summary>
        public void RefreshItemData(bool isChangeHero = false)
        {
            bool isHasShowYjzsBtn = false;
            for (int i = 0; i < this.m_ExpItemPosNum; i++)
            {
                // Assumes the team's item_id has an entry for every slot.
                ItemObj itemObj = StaticData.GetData<ItemObj>(m_HeroFirstlyTeamObj.item_id[i]);
                ItemData itemData = BagManager.Instance.GetItemDataByTid(itemObj.ID);
                this.m_ExpItemArray[i].Init(this, itemObj, itemData.num, this.m_IsHasHero);
                if (!isHasShowYjzsBtn)
                {
                    // Stays true once any slot holds at least one item, which decides whether
                    // m_BtnYjzs shows.
                    isHasShowYjzsBtn = itemData.num > 0;
                }
            }

            if (this.m_IsHasHero)
            {
                this.m_BtnYjzs.SetActive(isHasShowYjzsBtn);

                // Total read before UpdateHeroFavorInfo, so it holds the value from before this
                // refresh.
                this.m_LastSenteNum = this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).GetTotalFirstlyValue();

                this.m_CurrentChangedAttrIndex = this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).NextLvAttrInfo.AttrId;
                this.m_FirstActionValueManager.UpdateHeroFavorInfo(this.m_HeroObj.ID);
                HeroData heroData = HeroDataManager.Instance.getHeroDataByConfigId(this.m_HeroObj.ID);
                this.m_FavorExp = heroData.heroInfoAll.hero.fvalue;
                // The old level is kept for the level-up effect; when the new level is 0 the two
                // are made equal, so no effect plays.
                this.m_LastFavorLvForAnim = this.m_FavorLv;
                this.m_FavorLv = heroData.heroInfoAll.hero.flevel;
                if (this.m_FavorLv == 0)
                {
                    m_LastFavorLvForAnim = this.m_FavorLv;
                }


                // The old quality is kept for the title effect and the confirmation panel;
                // switching heroes makes them equal to prevent both.
                this.m_LastFavorQuality = this.m_FavorQuality;
                this.m_FavorQuality = heroData.heroInfoAll.hero.fquality;
                if (isChangeHero)
                {
                    m_LastFavorQuality = this.m_FavorQuality;
                }
                this.HeroTypeId = heroData.heroInfoAll.hero.typeID;

                // When quality and level are both at their maximum, m_BtnYjzs gets the grey mask;
                // RefreshAttributePanelData may still hide the button.
                if (this.m_FirstActionValueManager.IsQualityAndQualityLvMax(this.m_FavorQuality, this.m_FavorLv))
                {
                    UiUtils.SetGaryMask(this.m_BtnYjzs, 1);
                }
                else
                {
                    UiUtils.SetGaryMask(this.m_BtnYjzs, 0);
                }
            }
            else
            {
                // Heroes not owned get zero level and experience, and quality is left as it was.
                this.m_BtnYjzs.SetActive(false);
                this.m_FavorExp = 0;
                this.m_FavorLv = 0;
            }
        }

        /// <summary>
        /// The upgrade button is active, with effect and red dot, only when the level is full
        /// within a quality that is not the highest.
        /// </summary>
        private void UpdateFavorLvUpBtnState()
        {
            if (IsFavorLevelMax() && !m_FirstActionValueManager.IsQualityMax(m_FavorQuality))
            {
                UiUtils.SetGaryMask(m_BtnFavorLvUpObj, 0);
                m_FavorBtnLvUpEffect.SetActive(true);
                RedDotCreater.Instance.SetRedDotState(true, m_BtnFavorLvUpObj, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else
            {
                RedDotCreater.Instance.SetRedDotState(false, m_BtnFavorLvUpObj, RedPosition.Top_Right, RedDotType.NormalRed);
                UiUtils.SetGaryMask(m_BtnFavorLvUpObj, 1);
                m_FavorBtnLvUpEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Draws the title, level, experience bar, attribute list and next-level bonus; when
        /// isChangeHero is false it plays effects for changes found by RefreshItemData.
        /// </summary>
        public void RefreshAttributePanelData(bool isChangeHero = false)
        {
            bool isChangedHeroFightPower = false;
            if (this.m_IsHasHero)
            {
                this.m_NotGetHeroText.SetActive(false);
                this.m_PanelAttributes.SetActive(true);

                this.UpdateFavorLvUpBtnState();

                // Experience needed for the current level of the current quality, used as the
                // bar's denominator.
                int tempFavorExp = this.m_FirstActionValueManager.GetExpByQualityAndLevel(this.m_FavorQuality, this.m_FavorLv);
                if (this.IsFavorLevelMax())
                {
                    this.m_DebrisSlider.value = 1;
                    this.m_DebrisNumTextObj.SetActive(false);
                    this.m_DebrisExpMaxTextObj.SetActive(true);
                }
                else
                {
                    this.m_DebrisNumTextObj.SetActive(true);
                    this.m_DebrisExpMaxTextObj.SetActive(false);
                    // Example: 30 of 120 gives 0.25 and "30/120"; a value at or above 1 shows
                    // need/need, so local surplus is not displayed.
                    m_DebrisSlider.value = ((float)this.m_FavorExp / tempFavorExp);
                    if (m_DebrisSlider.value >= 1)
                    {
                        this.m_DebrisNumText.text = tempFavorExp + "/" + tempFavorExp;
                    }
                    else
                    {
                        this.m_DebrisNumText.text = this.m_FavorExp + "/" + tempFavorExp;
                    }
                }

                if (isChangeHero)
                {
                    this.m_LastFavorLvForAnim = this.m_FavorLv;
                }
                else
                {
                    // A quality change plays the title effect once; its effect_stop listener
                    // removes itself and hides the effect.
                    if (this.m_LastFavorQuality != this.m_FavorQuality)
                    {
                        this.m_SenteTitleChangeEffect.SetActive(true);
                        SuperFunction.Instance.AddEventListener(this.m_SenteTitleChangeEffect, "effect_stop", delegate (SuperEvent se)
                       {
                           SuperFunction.Instance.RemoveEventListener(this.m_SenteTitleChangeEffect);
                           this.m_SenteTitleChangeEffect.SetActive(false);
                       });
                        isChangedHeroFightPower = true;
                    }

                    // A level rise flashes the bar, pops the level text to 1.5x over 0.3s and back
                    // over 0.2s, and announces the gained attribute id.
                    if (this.m_FavorLv > this.m_LastFavorLvForAnim)
                    {
                        this.m_LikingDegreeEffect.SetActive(true);
                        SuperFunction.Instance.AddEventListener(this.m_LikingDegreeEffect, "effect_stop", delegate (SuperEvent superEvent)
                        {
                            SuperFunction.Instance.RemoveEventListener(this.m_LikingDegreeEffect);
                            this.m_LikingDegreeEffect.SetActive(false);
                        });

                        SuperTween.Instance.To(Vector3.one, m_AnimTmpScale, 0.3f, delegate (Vector3 value)
                        {
                            this.m_SenteLvText.transform.localScale = value;
                        }, delegate
                        {
                            SuperTween.Instance.To(m_AnimTmpScale, Vector3.one, 0.2f, delegate (Vector3 value)
                            {
                                this.m_SenteLvText.transform.localScale = value;
                            }, null);
                        });

                        var evt = new SimpleEvent("change_value");
                        evt.data = new object[] { this.m_CurrentChangedAttrIndex };
                        EventBus.Instance.Dispatch(evt);

                        this.m_LastFavorLvForAnim = this.m_FavorLv;
                        isChangedHeroFightPower = true;
                    }
                }

                this.m_SenteTitleEffect.SetActive(true);
                this.m_SenteTitleEffectIcon.color = GetIconColorByQuality();
                TextureUtil.SetImageWithPng(this.m_SenteTitleImage, this.m_FirstActionValueManager.GetQualityTitleImageName(this.m_FavorQuality),GameUIPath.LoadBg, ()=> {
                    m_SenteTitleImage.GetComponent<Image>().SetNativeSize();
                });

                this.m_SenteLvText.text = this.m_FavorLv.ToString();
                this.m_SenteNumText.text = "+" + this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).GetTotalFirstlyValue();
                this.m_AttributeList.SetData(this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).AttrList);

                HeroFavorInfoData tempData = this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID);
                int attrNum = tempData.AttrList.Count;
                if (attrNum > 0)
                {
                    Vector3 tempPos = this.m_DefaultNextAttrPanelPos;
                    // Attributes sit two per row, so the panel drops one row per pair: 1 attribute
                    // moves it 30, 3 or 4 attributes move it 60.
                    tempPos.y -= ((attrNum - 1) / 2 + 1) * c_AttrUnitHeight;
                    this.m_NextAttrPanelTrans.localPosition = tempPos;
                }
                else
                {
                    this.m_NextAttrPanelTrans.localPosition = this.m_DefaultNextAttrPanelPos;
                }

                // At top quality and level there is no next bonus, so the panel is hidden.
                if (this.m_FirstActionValueManager.IsQualityAndQualityLvMax(this.m_FavorQuality, this.m_FavorLv))
                {
                    //已经是红品满级
                    this.m_NextAttrPanel.SetActive(false);
                }
                else
                {
                    this.m_NextAttrPanel.SetActive(true);
                    this.m_NextAttrInfoCell.SetData(this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).NextLvAttrInfo);
                }
            }
            else
            {
                this.m_SenteTitleEffect.SetActive(false);
                TextureUtil.SetImageWithPng(this.m_SenteTitleImage, "sente_title1", GameUIPath.LoadBg, () => {
                    m_SenteTitleImage.GetComponent<Image>().SetNativeSize();
                });
                this.m_SenteLvText.text = "0";
                this.m_SenteNumText.text = "+0";
                this.m_DebrisSlider.value = 0;
                this.m_DebrisNumText.text = string.Empty;
                this.m_BtnYjzs.SetActive(false);
                this.m_NotGetHeroText.SetActive(true);
                this.m_PanelAttributes.SetActive(false);
            }

            // A fight power change event is sent once after the quality change, the level rise, or
            // both.
            if (isChangedHeroFightPower)
            {
                EventBus.Instance.Dispatch("FightPowerChange");
            }
        }

        /// <summary>
        /// Maps favor quality to a colour by thresholds: 0–1 white, 2–3 green, 4–6 blue, 7–10
        /// purple, 11–15 orange, 16 and above red; quality 5, for example, gives blue.
        /// </summary>
        private Color GetIconColorByQuality()
        {
            if (this.m_FavorQuality < 2)
            {
                return ColorConst.TextQualityWhite;
            }
            else if (this.m_FavorQuality < 4)
            {
                return ColorConst.TextQualityGreen;
            }
            else if (this.m_FavorQuality < 7)
            {
                return ColorConst.TextQualityBlue;
            }
            else if (this.m_FavorQuality < 11)
            {
                return ColorConst.TextQualityPurple;
            }
            else if (this.m_FavorQuality < 16)
            {
                return ColorConst.TextQualityOrange;
            }
            else
            {
                return ColorConst.TextQualityRed;
            }
        }

        /// <summary>
        /// Tapping the portrait of an owned hero shows a new speech line at once.
        /// </summary>
        private void OnHeroImageClick(GameObject gameObject)
        {
            if (this.m_IsHasHero)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                this.ChangeSpeek();
            }
        }

        /// <summary>
        /// Moves one team left; ChangeTeam gets clickType 1 so empty teams are skipped, and at the
        /// first team nothing changes except the sound.
        /// </summary>
        private void OnLeftClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(35);
            if (m_CurrentTeamIdINdex > 0)
            {
                m_CurrentTeamIdINdex--;
                this.ChangeTeam(m_TeamIdList[m_CurrentTeamIdINdex],0, 1);
            }
        }

        /// <summary>
        /// Moves one team right with clickType 2; at the last listed team nothing changes except
        /// the sound.
        /// </summary>
        private void OnRightClick(GameObject gameObject)
        {
            SoundPlay.Instance.PlayEffectByID(35);
            if (m_CurrentTeamIdINdex < m_TeamNum - 1)
            {
                m_CurrentTeamIdINdex++;
                this.ChangeTeam(m_TeamIdList[m_CurrentTeamIdINdex],0, 2);
            }
        }

        /// <summary>
        /// A list cell index maps straight into m_HeroIdList, and the backup model is updated so
        /// reopening returns to this hero.
        /// </summary>
        private void CellClickIndexHandle(int i)
        {
            SoundPlay.Instance.PlayEffectByID(4);
            this.RefreshHeroInfo(m_HeroIdList[i]);
            this.m_ModelBackup.heroid = m_HeroIdList[i];
        }

        /// <summary>
        /// The upgrade request is sent only when the level is full within the current quality;
        /// other taps do nothing.
        /// </summary>
        private void OnFavorLvUpBtnClicked(GameObject obj)
        {
            if (this.IsFavorLevelMax())
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                ReqUpQuaFl reqUpQuaFl = new ReqUpQuaFl();
                reqUpQuaFl.typeID = this.m_HeroObj.ID;
                DOAService.Instance.CallRemote<ReqUpQuaFl>(Command.REQ_UPQUAFL, reqUpQuaFl, Command.RET_UPQUAFL, this.ResponseQualityLvUp);
            }
        }

        /// <summary>
        /// Sends the m_BtnYjzs request for the shown hero unless quality and level are both at
        /// their maximum.
        /// </summary>
        private void OnYjzsBtnClicked(GameObject obj)
        {
            if (this.m_FirstActionValueManager.IsQualityAndQualityLvMax(this.m_FavorQuality, this.m_FavorLv))
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqFlOnekey reqFlSendGift = new ReqFlOnekey();
            reqFlSendGift.typeID = this.m_HeroObj.ID;
            DOAService.Instance.CallRemote<ReqFlOnekey>(Command.REQ_ONKEYFIRST,reqFlSendGift,Command.RET_ONEKEFIRST,ResponseOnKey);
        }

        /// <summary>
        /// Opens the confirmation panel only when quality differs from the saved one, then saves it
        /// so the same change does not reopen the panel.
        /// </summary>
        private void OpenFavorLvUpConfirmPanel()
        {
            if (this.m_LastFavorQuality == this.m_FavorQuality)
            {
                return;
            }

            FavorLvUpModel favorLvUpModel = new FavorLvUpModel();
            favorLvUpModel.CurrentQuality = this.m_FavorQuality;
            favorLvUpModel.LastQuality = this.m_LastFavorQuality;
            favorLvUpModel.LastSenteNum = this.m_LastSenteNum;
            favorLvUpModel.CurrentSenteNum = this.m_FirstActionValueManager.GetHeroFavorInfoData(this.m_HeroObj.ID).GetTotalFirstlyValue();
            // Awards cover the step from the old quality to the new one.
            favorLvUpModel.AwardArray = this.m_FirstActionValueManager.GetQualityLvUpAward(this.m_LastFavorQuality, this.m_FavorQuality);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FirstlyFavorLvup, favorLvUpModel);
            this.m_LastFavorQuality = this.m_FavorQuality;
        }

        #region 网络消息回调部分

        /// <summary>
        /// On a non-zero retcode it alerts and logs; otherwise it refreshes data before the panel
        /// so the "last" fields show the change.
        /// </summary>
        private void ResponseQualityLvUp(byte[] bytes)
        {
            RetUpQuaFl retUpQuaFl = ProtobufHelper.DeSerialize<RetUpQuaFl>(bytes);

            if (retUpQuaFl.retcode != 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_40"));
                SuperDebug.Log("=== 先手值养成升品失败: " + retUpQuaFl.retcode + " ===");
                return;
            }

            // Called without isChangeHero, so the old quality and level are kept for the effects
            // and the panel.
            this.RefreshItemData();
            this.RefreshAttributePanelData(false);
            this.OpenFavorLvUpConfirmPanel();
        }

        /// <summary>
        /// Same flow as the quality reply: alert and log on failure, otherwise refresh, play change
        /// effects, and open the panel if quality changed.
        /// </summary>
        private void ResponseOnKey(byte[] bytes)
        {
            var ret = ProtobufHelper.DeSerialize<RetFlOnekey>(bytes);
            if (ret.retcode != 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_41"));
                SuperDebug.Log("=== 先手值养成一键赠送失败: " + ret.retcode + " ===");
                return;
            }

            this.RefreshItemData();
            this.RefreshAttributePanelData(false);
            this.OpenFavorLvUpConfirmPanel();
        }

        #endregion

        #endregion
    }
}
