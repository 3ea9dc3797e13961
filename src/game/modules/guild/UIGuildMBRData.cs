/*
 * Fills one guild member row's widgets from a member record. SetInfo first writes the fields every
 * MBRDataBase has: icon, name, level, VIP and fight power. It then checks the record's runtime
 * type. A GuildMBRData also fills position, contribution, contribution experience, offline time,
 * title, battle feat and sign-up state, and an ApplyMBRData fills the apply time. Each value goes
 * through a write-only property that returns without effect when its widget is not assigned. This
 * lets one component serve prefabs that lay out only some of these fields. The component keeps no
 * state of its own beyond the serialized widget references.
 */
using game.modules.chat;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild
{
    public class UIGuildMBRData : MonoBehaviour
    {
        [SerializeField]
        private UIItem                UIItem;                 //头像
        [SerializeField]
        private Text                  TextName;               //名字
        [SerializeField]
        private Text                  TextLevel;              //等级
        [SerializeField]
        private Text                  TextVip;                //Vip等级
        [SerializeField]
        private Text                  TextPosition;           //职位
        [SerializeField]
        private Text                  TextMaxContribution;    //最大贡献值
        [SerializeField]
        private Text                  TextTodayContribution;  //今日贡献

        [Header("今日贡献经验")]
        [SerializeField]
        private Text TextTodayContributeExp;

        [Header("总贡献经验")]
        [SerializeField]
        private Text TextTotalContributeExp;

        [SerializeField]
        private Text                  TextOfflineTime;        //离线时间
        [SerializeField]
        private Text                  TextFightPower;         //战力
        [SerializeField]
        private Text                  TextApplyTime;          //申请时间

        [Header("称号")]
        [SerializeField]
        private GameObject TextTitle;   //称号

        [Header("公会战功勋")]
        [SerializeField]
        private Text TextBattleFeat;

        [Header("是否报名公会战")]
        [SerializeField]
        private Text TextHasJoinBattle;

        [Header("职位背景颜色块")]
        [SerializeField]
        private Image ImgPosBg;

        /// <summary>
        /// memberData must not be null, because its members are read before any check. Fields that
        /// belong to a subtype the record is not are left as the widgets last showed them, since
        /// nothing here clears them.
        /// </summary>
        public void SetInfo(MBRDataBase memberData)
        {
            SetIcon       = memberData.Icon;
            SetName       = memberData.Name;
            SetLevel      = memberData.Level;
            SetVip        = memberData.Vip;
            SetFightPower = memberData.FightPower;
            // The `as` cast yields null for any other record type, so this block runs only for
            // guild members. The apply-time check below is made independently of it.
            var guildMemberData = memberData as GuildMBRData;
            if (guildMemberData != null)
            {
                SetPosition           = guildMemberData.PositionType;
                SetPosBg              = guildMemberData.PositionType;
                SetMaxContribution    = guildMemberData.TotalContributionValue;
                SetTodayContribution  = guildMemberData.TodayContributionValue;
                SetTextTodayContributeExp = guildMemberData.TodayContributeExp;
                SetTextTotalContributeExp = guildMemberData.TotalContributeExp;
                SetOfflineTime        = guildMemberData.OffLineTime;
                SetTitle = guildMemberData.TitleId;
                SetBattleFeat = guildMemberData.BattleFeat;
                SetHasJoinBattle = guildMemberData.HasJoinGuildBattle;
            }

            var applyMemberData = memberData as ApplyMBRData;
            if (applyMemberData != null)
            {
                SetApplyTime = applyMemberData.ApplyTime;
            }
        }

        /// <summary>
        /// The value is a head id looked up in the UserHeadObj static table, and the icon name from
        /// that row is passed to UIItem. An id with no row logs an error and leaves the previous
        /// icon in place.
        /// </summary>
        public int SetIcon
        {
            set
            {
                if (UIItem == null)
                {
                    return;
                }
                UserHeadObj userHead = StaticData.GetData<UserHeadObj>(value);
                if( userHead == null)
                {
                    SuperDebug.LogError(userHead + "== null");
                    return;
                }
                UIItem.SetIcon(userHead.user_head_icon);
            }
        }

        public string SetName
        {
            set
            {
                if (TextName == null)
                {
                    return;
                }
                TextName.text = value;
            }
        }

        public int SetLevel
        {
            set
            {
                if (TextLevel == null)
                {
                    return;
                }
                TextLevel.text = value.ToString();
            }
        }

        public int SetVip
        {
            set
            {
                if (TextVip == null)
                {
                    return;
                }
                TextVip.text = value.ToString();
            }
        }

        /// <summary>
        /// The name and colour both come from GuildCommonUse for the given position. The flag
        /// passed here is true, while SetPosBg passes false, so the two calls can yield different
        /// colours for the same position. BasicMember hides the label entirely.
        /// </summary>
        public EGuildMBRPositionType SetPosition
        {
            set
            {
                if (TextPosition == null)
                {
                    return;
                }
                TextPosition.text = GuildCommonUse.GetMBRPositonName(value);
                TextPosition.color = GuildCommonUse.GetGuildPosARGB(value,true);
                TextPosition.gameObject.SetActive(value != EGuildMBRPositionType.BasicMember);
            }
        }

        /// <summary>
        /// This uses the same BasicMember rule as SetPosition, so the position label and its
        /// background block show and hide together.
        /// </summary>
        public EGuildMBRPositionType SetPosBg
        {
            set
            {
                if (ImgPosBg == null)
                {
                    return;
                }
                ImgPosBg.color = GuildCommonUse.GetGuildPosARGB(value, false); 
                ImgPosBg.gameObject.SetActive(value != EGuildMBRPositionType.BasicMember);
            }
        }

        public int SetMaxContribution
        {
            set
            {
                if (TextMaxContribution == null)
                {
                    return;
                }
                TextMaxContribution.text = value.ToString();
            }
        }

        public int SetTodayContribution
        {
            set
            {
                if (TextTodayContribution == null)
                {
                    return;
                }
                TextTodayContribution.text = value.ToString();
            }
        }

        public int SetTextTodayContributeExp
        {
            set
            {
                if(TextTodayContributeExp == null)
                {
                    return;
                }
                TextTodayContributeExp.text = value.ToString();
            }
        }

        public int SetTextTotalContributeExp
        {
            set
            {
                if(TextTotalContributeExp == null)
                {
                    return;
                }
                TextTotalContributeExp.text = value.ToString();
            }
        }

        /// <summary>
        /// A value of zero or below shows the fixed GuildMBRDataText1 string. Only a positive value
        /// is formatted by TimeUtils.GetLastLoginTime.
        /// </summary>
        public int SetOfflineTime
        {
            set
            {
                if (TextOfflineTime == null)
                {
                    return;
                }
                if (value <= 0)
                {
                    TextOfflineTime.text = GuildTextConst.GuildMBRDataText1;
                }
                else
                {
                    TextOfflineTime.text = TimeUtils.GetLastLoginTime(value);
                }
            }
        }

        public int SetFightPower
        {
            set
            {
                if (TextFightPower == null)
                {
                    return;
                }
                TextFightPower.text = value.ToString();
            }
        }

        /// <summary>
        /// This uses the same formatter as SetOfflineTime but without the zero check, so every
        /// value, including 0, is formatted as a time.
        /// </summary>
        public int SetApplyTime
        {
            set
            {
                if (TextApplyTime == null)
                {
                    return;
                }
                TextApplyTime.text = TimeUtils.GetLastLoginTime(value);
            }
        }

        /// <summary>
        /// The title id is resolved to an icon name through TitleDataManager. A null or empty name
        /// hides the title object and skips loading. Otherwise the png is loaded from the GoodsIcon
        /// path onto that object.
        /// </summary>
        public int SetTitle
        {
            set
            {
                if (TextTitle == null)
                {
                    return;
                }
                var title = game.common.manager.TitleDataManager.Instance.GetTilteIconNameById(value);
                TextTitle.gameObject.SetActive(!string.IsNullOrEmpty(title));

                if (!string.IsNullOrEmpty(title))
                    TextureUtil.SetImageWithPng(TextTitle, title, GameUIPath.GoodsIcon);
            }
        }

        public int SetBattleFeat
        {
            set
            {
                if (TextBattleFeat == null)
                {
                    return;
                }
                TextBattleFeat.text = value.ToString();
            }
        }

        public bool SetHasJoinBattle
        {
            set
            {
                if (TextHasJoinBattle == null)
                {
                    return;
                }
                // False selects the text for key Localize_Text_Manual_Replace_132 and true selects
                // Localize_Text_Manual_Replace_131.
                TextHasJoinBattle.text = value == false ? TextCsv.Load("Localize_Text_Manual_Replace_132") : TextCsv.Load("Localize_Text_Manual_Replace_131");
            }
        }
    }
}
