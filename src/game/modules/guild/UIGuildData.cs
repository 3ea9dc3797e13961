/*
 * Unity component that shows one guild's data in Text labels assigned in the inspector. Each
 * write-only Set property checks its label and does nothing when the label is unassigned, so a
 * prefab can wire only the labels it shows. SetInfo(GuildData) writes the common fields first. It
 * then writes either the leader name for ListGuildData or the progress, liveness and staffing
 * fields for GuildManager. The second SetInfo overload fills a row from a ranking brief message
 * instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;

namespace game.modules.guild
{

    public class UIGuildData : MonoBehaviour
    {
        #region properities

        [SerializeField]
        private Text ID;

        [SerializeField]
        private Text Rank;

        [SerializeField]
        private UIItem Item;

        [SerializeField]
        private Text Name;

        [SerializeField]
        private Text Level;

        [SerializeField]
        private Text Leader;

        [SerializeField]
        private Text ShowMembers;

        [SerializeField]
        private Text ApplyLevel;

        [SerializeField]
        private Text TodayRecruitTimes;

        [SerializeField]
        private Text FightPower;

        [SerializeField]
        private Text Introduction;

		[SerializeField]
		private Text ViceChairmanNum;

		[SerializeField]
		private Text EliteNum;

		[SerializeField]
		private Text Exp;

		[SerializeField]
		private Text Position;

        [SerializeField]
        private Text Notice;

        /// <summary>
        /// When true, the member count is green while the guild has room and red when current
        /// equals max; when false it is always white.
        /// </summary>
        [Header("是否选用红绿字体")]
        [SerializeField]
        private bool IsImportant;

		[Header("今日贡献的总人数")]
		[SerializeField]
		private Text TodayContributePeople;

		[Header("我的今日贡献次数")]
		[SerializeField]
		private Text TodayContributeTimes;

		[Header("公会今日活跃度")]
		[SerializeField]
		private Text GuildTodayLiveness;

		[Header("公会总的活跃度")]
		[SerializeField]
		private Text GuildTotalLiveness;

		[Header("自己今日总活跃度")]
		[SerializeField]
		private Text SelfTodayLiveness;

		[Header("自己总的活跃度")]
		[SerializeField]
		private Text SelfTotalLiveness;

		[Header("今日所贡献的经验")]
		[SerializeField]
		private Text TodayExp;

        /// <summary>
        /// Set only by SetInfo(GuildData); the ranking-message overload leaves it unchanged.
        /// </summary>
        public GuildData GuildData { get; private set; }

        #region setter
        public UInt64 SetID
        {
            set
            {
                if (ID == null)
                {
                    return;
                }
                ID.text = value.ToString();
            }
        }

        public int SetRank
        {
            set
            {
                if (Rank == null)
                {
                    return;
                }
                // Shows the rank one-based: an incoming 0 is displayed as 1.
                Rank.text = (value + 1).ToString();
            }
        }

        public int SetIcon
        {
            set
            {
                if (Item == null)
                {
                    return;
                }
                // The value is a badge id; the item gets that badge's badge_icon name from
                // SocietyBadgeObj, not the id itself.
                string iconName = StaticData.GetData<SocietyBadgeObj>(value).badge_icon;
                Item.SetIcon(iconName);
            }
        }

        public string SetName
        {
            set
            {
                if (Name == null)
                {
                    return;
                }
                Name.text = value;
            }
        }

        public int SetLevel
        {
            set
            {
                if (Level == null)
                {
                    return;
                }
                Level.text = value.ToString();
            }
        }

        public string SetLeaderName
        {
            set
            {
                if (Leader == null)
                {
                    return;
                }
                Leader.text = value;
            }
        }

        public string SetShowMember
        {
            set
            {
                if (ShowMembers == null)
                {
                    return;
                }
                ShowMembers.text = value;
            }
        }

        public int SetApplyLevel
        {
            set
            {
                if (ApplyLevel == null)
                {
                    return;
                }
                // The number is shown after the localized UI_ArenaTheirRanks_1 text.
                ApplyLevel.text = TextCsv.Load("UI_ArenaTheirRanks_1")+ value.ToString();
            }
        }

        public int SetTodayRecruitTimes
        {
            set
            {
                if(TodayRecruitTimes == null)
                {
                    return;
                }
                TodayRecruitTimes.text = value.ToString();
            }
        }

        public int SetFightPower
        {
            set
            {
                if (FightPower == null)
                {
                    return;
                }
                FightPower.text = value.ToString();
            }
        }

        public string SetIntroduction
        {
            set
            {
                if (Introduction == null)
                {
                    return;
                }
                Introduction.text = value;
            }
        }

		public int SetViceChairmanNum {
			set {
				if (ViceChairmanNum == null) {
					return;
				}
				ViceChairmanNum.text = value.ToString ();
			}
		}


		public int SetEliteNum {
			set {
				if (EliteNum == null) {
					return;
				}
				EliteNum.text = value.ToString ();
			}
		}

		public int SetExp {
			set {
				if (Exp == null) {
					return;
				}
				// Reads the level and exp from GuildManager.Instance, not from the assigned value.
				// It shows exp_now - (exp_all - Exp) over exp_now. For example, exp_now 500,
				// exp_all 1200 and guild exp 900 give 500 - 300 = 200, shown as 200/500.
				var data = StaticData.GetData<SocietyLevelObj> (GuildManager.Instance.Level);
				int experienceCurrentLevel = data.exp_now - (data.exp_all - GuildManager.Instance.Exp);
				Exp.text = experienceCurrentLevel + "/" + data.exp_now;
			}
		}

		public int SetTodayContributePeople {
			set {
				if (TodayContributePeople == null) {
					return;
				}
				TodayContributePeople.text = value.ToString ();
			}
		}

		public int SetGuildTodayLiveness {
			set {
				if (GuildTodayLiveness == null) {
					return;
				}
				GuildTodayLiveness.text = value.ToString ();
			}
		}

		public int SetGuildTotalLiveness {
			set {
				if (GuildTotalLiveness == null) {
					return;
				}
				GuildTotalLiveness.text = value.ToString ();
			}
		}

		public int SetSelfTodayLiveness {
			set {
				if (SelfTodayLiveness == null) {
					return;
				}
				SelfTodayLiveness.text = value.ToString ();
			}
		}

		public int SetSelfTotalLiveness {
			set {
				if (SelfTotalLiveness == null) {
					return;
				}
				SelfTotalLiveness.text = value.ToString ();
			}
		}

		public int SetTodayExp {
			set {
				if (TodayExp == null) {
					return;
				}
				// Shows GuildManager.Instance's TodayExp over the current level row's exp_daily,
				// for example 40/100.
				var data = StaticData.GetData<SocietyLevelObj> (GuildManager.Instance.Level);
				TodayExp.text = GuildManager.Instance.TodayExp + "/" + data.exp_daily;
			}
		}

		public int SetTodayContributeTimes {
			set {
				if (TodayContributeTimes == null) {
					return;
				}
				// The value counts times already used, and the label shows the remaining times
				// over the daily limit from CommonObj row 1. With a limit of 3, value 1 shows 2/3,
				// and value 3 shows 0/3 in red.
				int times = StaticData.GetData<CommonObj> (1).society_contribute_time - value;
				string defaultStr = times + "/" + StaticData.GetData<CommonObj> (1).society_contribute_time;
				TodayContributeTimes.text = times != 0 ?
                    defaultStr : "<color='red'>" + defaultStr + "</color>";
			}
		}

		public int SetPosition {
			set {
				if (Position == null) {
					return;
				}
				Position.text = value.ToString ();
			}
		}

        public string SetNotice
        {
            set
            {
                if (Notice == null)
                {
                    return;
                }
                Notice.text = value;
            }
        }
        #endregion

        #endregion

        #region setData

        /// <summary>
        /// Writes the shared fields for any GuildData, then branches on the runtime type. Each
        /// branch returns, and data of neither type gets only the shared fields.
        /// </summary>
        public void SetInfo(GuildData guildData)
        {
            GuildData = guildData;

            this.SetID = guildData.ID;
            this.SetRank = guildData.Rank;
            this.SetIcon = guildData.Icon;
            this.SetName = guildData.Name;
            this.SetLevel = guildData.Level;
            // The color tag is chosen first, then current/max is inserted. With IsImportant set,
            // 20/30 is green and 30/30 is red; only inequality is tested, so a count above max is
            // also green.
            this.SetShowMember =
                string.Format(
                    IsImportant ?
                    guildData.CurrentPeopleCount !=
                    guildData.MaxPeopleCount ?
                    "<color=#00FF00FF>{0}</color>" :
                    "<color='red'>{0}</color>" :
                    "<color='white'>{0}</color>",
                    (guildData.CurrentPeopleCount + "/" + guildData.MaxPeopleCount));
            this.SetApplyLevel = guildData.ApplyLevel;
            this.SetFightPower = guildData.FightPower;
            this.SetIntroduction = guildData.Introduce;

            // List and rank entries get only the leader name beyond the shared fields.
            ListGuildData listguilddata = guildData as ListGuildData;
            if (listguilddata != null)
            {
                this.SetLeaderName = listguilddata.LeaderName;
				return;
            }
			// For the player's own guild, SetExp and SetTodayExp read GuildManager.Instance rather
			// than this object; the other setters display the values passed in.
			var guildmanager = guildData as GuildManager;
			if (guildmanager != null) {
				this.SetExp = guildmanager.Exp;
				this.SetTodayContributeTimes = guildmanager.TodayContributeTimes;
				this.SetTodayContributePeople = guildmanager.TodayContributePeople;
				this.SetGuildTodayLiveness = guildmanager.GuildTodayTotalLiveness;
				this.SetGuildTotalLiveness = guildmanager.GuildTotalLiveness;
				this.SetSelfTodayLiveness = guildmanager.SelfTodayTotalLiveness;
				this.SetSelfTotalLiveness = guildmanager.SelfTotalLiveness;
				this.SetTodayExp = guildmanager.TodayExp;
				this.SetViceChairmanNum = guildmanager.ViceChairmanNum;
				this.SetEliteNum = guildmanager.EliteNum;
				this.SetPosition = guildmanager.Position;
                this.SetNotice = guildmanager.Notice;
				this.SetTodayRecruitTimes = guildmanager.TodayRecruitTimes;
                return;
            }

        }

        /// <summary>
        /// Fills a row from a ranking brief message with an explicit zero-based rank, which SetRank
        /// shows plus one; GuildData is not updated.
        /// </summary>
        public void SetInfo(MsgPb.RankConsortiaBriefInfo guildData,int rank)
        {
            this.SetID = guildData.con_id;
            this.SetRank = rank;
            this.SetIcon = guildData.con_icon;
            this.SetName = guildData.con_name;
            this.SetLevel = guildData.con_lv;
            this.SetShowMember =
                string.Format(
                    IsImportant ?
                    guildData.con_cur_mem_num !=
                    guildData.con_max_mem_num ?
                    "<color=#00FF00FF>{0}</color>" :
                    "<color='red'>{0}</color>" :
                    "<color='white'>{0}</color>",
                    (guildData.con_cur_mem_num + "/" + guildData.con_max_mem_num));
            // The brief message has no apply level, so 0 is written and shown after the localized
            // prefix.
            this.SetApplyLevel = 0;
            this.SetFightPower = guildData.power;
            this.SetIntroduction = guildData.con_sign;
        
            this.SetLeaderName = guildData.con_chairman_name;

        }
        #endregion
    }
    
}
