/*
 * Shows one candidate hero as a card in a list for a guild training seat. The card has the
 * portrait, a name coloured by aptitude with a star suffix, the level, experience progress, and
 * either a train button or a full flag. Clicking train sends a join request for the seat's
 * Position with the hero's ID. On success it alerts, dispatches GUILD_TRAINNING_HERO_CHANGE
 * carrying [Position, hero ID], and reports the hero to PhpCountManager. Other return codes only
 * show an alert.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using game.common.ui;
using game.common.ui.events;
using game.data;
using game.modules.phpcount;
using MsgPb;

namespace game.modules.guild.guildTrainingCenter
{
    /// <summary>
    /// 英雄卡片
    /// </summary>
    public class WidgetSingleHeroCard : SuperListCell
    {
        #region protocal

        /// <summary>
        /// The values mirror the server's join retcode. Codes not listed here show nothing.
        /// </summary>
        private enum EJoinTrainRetType
        {
            Success = 0,        // 成功
            Lock = 1,           // 座位上锁
            NoHero = 2,         // 英雄转职
        }

        #endregion

        #region UI成员

        [UIChildAttribute("Image_hero")]
        private GameObject m_imgHeroIcon;   // 英雄头像

        [UIChildAttribute("Text_hero_card_name")]
        private Text m_textName;            // 名字

        [UIChildAttribute("Text_hero_card_level")]
        private Text m_textLevel;           // 等级

        [UIChildAttribute("Text_hero_exp_num")]
        private Text m_textExp;             // 经验值文本

        [UIChildAttribute("Panel_hero_exp")]
        private Slider m_sliderHeroExp;     // 英雄经验条

        [UIChildAttribute("Image_hero_ymj")]
        private GameObject m_flagFullExp;   // 已满级标识

        [UIChildAttribute("btn_xl")]
        private GameObject m_btnTrain;      // 训练按钮

        #endregion

        #region 数据成员

        /// <summary>
        /// Set by SetData and read by the click handler for both Position and HeroData.
        /// </summary>
        private UIGuildTrainData trainData;              // 数据源

        #endregion

        #region 构造函数

        public WidgetSingleHeroCard()
        {
        }

        #endregion

        #region mono函数

        private void Awake()
        {
            this.InitAllChildren();
            // The UIChild-tagged fields are filled by InitAllChildren, so the button binding has
            // to come after it.
            UIEventListener.Get(m_btnTrain).onClick = OnBtnTrainClicked;
        }

        #endregion

        #region 逻辑函数

        public override bool SetData(object _data)
        {
            trainData = _data as UIGuildTrainData;
            if (trainData == null)
            {
                GuildDebug.LogError("数据为空！");
            }

            HeroData heroData = trainData.HeroData;
            TextureUtil.SetImageWithPng(m_imgHeroIcon, heroData.fashionData.CardTexture, GameUIPath.CardHero);
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroData.ID);
            // The quality row id is the hero's base quality_id plus its current quality offset.
            // For example, quality_id 100 with GetQuality() returning 3 reads row 103, whose
            // quality_star feeds the name suffix.
            int qualityId = heroObj.quality_id + heroData.GetQuality();
            QualityFameBigObj qualityObj = StaticData.GetData<QualityFameBigObj>(qualityId);
            // Takes the tens digit of aptitude_color and adds 1. For example, 42 gives 42/10 = 4,
            // 4%10 = 4, then +1 = 5, which is cast to ItemQualityType for the name colour.
            int heroColor = heroObj.aptitude_color / 10 % 10 + 1;
            string heroName = TextCsv.Load(trainData.HeroData.heroObj.name);
            // The "+N" suffix is added only when the star count is nonzero, so 2 stars turns
            // "Name" into "Name+2".
            if (qualityObj.quality_star != 0)
            {
                heroName += string.Format("+{0}", qualityObj.quality_star);
            }
            m_textName.text = UICommonString.GetTextWithQualityColor((ItemQualityType)heroColor, heroName);
            m_textLevel.text = trainData.HeroData.Level.ToString();
            HeroLevelExpObj expObj = StaticData.GetData<HeroLevelExpObj>(trainData.HeroData.GetLevelId());
            // Progress is exp_now minus what is still missing up to exp_all, divided by exp_now as
            // a float. For example, with exp_now 200, exp_all 1000 and exp 900, the missing part
            // is 100, progress is 100, and the slider shows 0.5.
            m_sliderHeroExp.value = 1f * (expObj.exp_now - (expObj.exp_all - (int)trainData.HeroData.heroInfoAll.hero.exp)) / expObj.exp_now;
            // Uses the same numerator as the slider, so the example above reads "100/200".
            m_textExp.text = (expObj.exp_now - (expObj.exp_all - (int)trainData.HeroData.heroInfoAll.hero.exp)) + "/" + expObj.exp_now;

            // The card counts as full only when the hero's level equals the player's level and its
            // experience has reached exp_all. A hero at player level 40 with exp 1000 and exp_all
            // 1000 hides the button, text and slider and shows the flag instead.
            bool isFull = UserManager.Instance.UserInfo.level == trainData.HeroData.Level && trainData.HeroData.heroInfoAll.hero.exp >= (ulong)expObj.exp_all;
            m_flagFullExp.SetActive(isFull);
            m_btnTrain.SetActive(!isFull);
            m_textExp.gameObject.SetActive(!isFull);
            m_sliderHeroExp.gameObject.SetActive(!isFull);

            return base.SetData(_data);
        }

        private void OnBtnTrainClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("训练按钮点击");
            SoundPlay.Instance.PlayEffectByID(4);

            GuildDebug.LogClientNomal(string.Format("请求加入训练 position = {0}, hero_id = {1}", trainData.Position, trainData.HeroData.ID));
            ReqConsortiaTrainJoin reqJoinInfo = new ReqConsortiaTrainJoin();
            // The request's id field carries the seat Position, not a hero.
            reqJoinInfo.id = trainData.Position;
            reqJoinInfo.hero_id = trainData.HeroData.ID;

            GuildManager.Instance.ReqGuildTrainJoin
                (
                    reqJoinInfo,
                    (retCallback) =>
                        {
                            GuildDebug.LogServiceNomal("返回加入训练结果：retcode = " + retCallback.retcode);
                            switch ((EJoinTrainRetType)retCallback.retcode)
                            {
                                case EJoinTrainRetType.Success:
                                    AlertPup.Instance().Alert(GuildTextConst.SingleHeroCardText1);
                                    SimpleEvent ed = new SimpleEvent("GUILD_TRAINNING_HERO_CHANGE");
                                    // Listeners read the event data in this order: index 0 is the
                                    // seat Position, index 1 is the hero ID.
                                    ed.data = new object[] { trainData.Position, trainData.HeroData.ID };
                                    EventBus.Instance.Dispatch(ed);
                                    PhpCountManager.Instance.GuideTrain(GuildManager.Instance.ID, trainData.HeroData.ID);
                                    break;
                                case EJoinTrainRetType.Lock:
                                    AlertPup.Instance().Alert(GuildTextConst.SingleHeroCardText2);
                                    break;
                                case EJoinTrainRetType.NoHero:
                                    AlertPup.Instance().Alert(GuildTextConst.SingleHeroCardText3);
                                    break;
                            }
                        }
                );
        }

        #endregion
    }
}
