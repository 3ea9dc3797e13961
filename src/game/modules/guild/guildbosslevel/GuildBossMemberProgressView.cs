/*
 * Lists each guild member's boss challenge progress. Open asks the server for page 0 of the member
 * list and, on success, hands the returned items to the SuperList. MemberProgressCell fills one
 * row from such an item: name, level, head icon, and a progress bar measured against the challenge
 * limit in static data.
 */
using Assets.Scripts.common.utils;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossMemberProgressView : ViewBase
    {
        [UIChild("btn_close")]
        GameObject m_btnBack;

        [UIChild("super_list")]
        SuperList m_superList;

        [UIChild("single_model")]
        GameObject m_objModel;

        public GuildBossMemberProgressView()
        {
        }

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnBack).onClick = OnBtnBackClicked;
        }

        void OnBtnBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)EEffectIdType.UIClosePanel);
            Back();
        }

        void Start()
        {
            m_objModel.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open (model);

            var data = new ReqConsortiaBossMemberJoinProcessList();
            data.page_nr = 0;
            GuildManager.Instance.ReqGuildBossMemberJoinProcessList(data, retCallback => {
                // Any nonzero retcode leaves the list untouched. Only RET_RANK_IS_LIMITED shows an
                // alert; other failures return silently.
                if(retCallback.retcode != 0)
                {
                    if(retCallback.retcode == (int)ERetcodeType.RET_RANK_IS_LIMITED)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    }
                    return;
                }
                m_superList.SetData(retCallback.items);
            });
        }
    }
    public class MemberProgressCell : SuperListCell
    {
        ConsortiaBossMemberJoinProcessItem m_data;
        [UIChild("Image_icon")]
        Image m_imgPlayerIcon;
        [UIChild("Text_name")]
        Text m_textPlayerName;
        [UIChild("Text_lv_num")]
        Text m_textPlayerLevel;
        [UIChild("Text_progress_num")]
        Text m_textPlayerProgress;
        [UIChild("Slider")]
        Slider m_sliderPlayerProgress;

        public override bool SetData (object _data)
        {
            // Expects a ConsortiaBossMemberJoinProcessItem; for any other type the as-cast yields
            // null.
            m_data = _data as ConsortiaBossMemberJoinProcessItem;
            Progress = m_data.boss_challenge_times;
            m_textPlayerName.text = m_data.name;
            m_textPlayerLevel.text = m_data.level.ToString();
            // The head image path comes from the UserHeadObj config row keyed by the member's icon
            // value.
            UserHeadObj headObj = StaticData.GetData<UserHeadObj>(m_data.icon);
            TextureUtil.SetImageWithPng(m_imgPlayerIcon.gameObject, headObj.user_head_icon, GameUIPath.GoodsIcon);
            return base.SetData (_data);
        }
        int Progress
        {
            set
            {
                // The limit is read from row 1 of SocietyBossCommonObj on every set.
                int sCount = StaticData.GetData<SocietyBossCommonObj>(1).society_challenge_time;
                // The shown count is the limit minus boss_challenge_times. Zero or below empties
                // the bar. Counts of 1 and 2 use the fixed values 0.35 and 0.66 whatever the
                // limit, and from 3 up the bar is the plain ratio. Example: a limit of 5 with 2
                // challenges gives 3, a bar of 0.6 and the text "3/5"; 4 challenges give 1, a bar
                // of 0.35 and "1/5".
                int currentChaNum = sCount - value;
                if (currentChaNum <= 0)
                {
                    m_sliderPlayerProgress.value = 0;
                }
                else if(currentChaNum == 1)
                {
                    m_sliderPlayerProgress.value = 0.35f;
                }
                else if(currentChaNum == 2)
                {
                    m_sliderPlayerProgress.value = 0.66f;
                }
                else
                {
                    m_sliderPlayerProgress.value = 1.0f * currentChaNum / sCount;
                }
                m_textPlayerProgress.text = currentChaNum + "/" + sCount;
            }
        }
        void Awake()
        {
            this.InitAllChildren();
        }
    }
}
