/*
 * Tab page that lists pending join applications to the guild, page by page. Activating the tab
 * refreshes the apply-level label and requests page 0. Each reply updates the member count, empty
 * text and refuse buttons, then starts LoadData, which builds one row per frame from the template.
 * Scrolling near the bottom requests the next page while no load is running. m_loadVersion lets
 * ListClear cancel rows still being built. Row agree and refuse clicks are sent to the server
 * here, and a successful reply removes the row.
 */
namespace game.modules.guild.guildInfo
{
    using Assets.Scripts.lib.eventBus;
    using jalvonia.game.common.ui;
    using game.common.ui.events;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui.tabButton;
    using MsgPb;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class WidgetGuildCheckJoin : TabPage
    {
        [UIChildAttribute("btn_apply")]
        private GameObject m_btnRecruit;
        [UIChildAttribute("btn_change_apply_level")]
        private GameObject m_btnSetApply;
        [UIChildAttribute("btn_refuse_all_gray")]
        private GameObject m_btnRefuseGray;
        [UIChildAttribute("btn_refuse_all")]
        private GameObject m_btnOneKeyRefuse;
        private int m_currentPage;
        /// <summary>
        /// Rows built since the last ListClear, across all pages; it is the divisor of the scroll
        /// threshold.
        /// </summary>
        private int m_infoCount;
        /// <summary>
        /// True from a request until the last row of its page is built; while true, scrolling
        /// requests no new page. It starts true, so no scroll before the first reply triggers a
        /// request.
        /// </summary>
        private bool m_isLoading = true;
        /// <summary>
        /// Incremented by ListClear. A LoadData coroutine compares it with the value it started
        /// with and stops on a mismatch.
        /// </summary>
        private int m_loadVersion;
        private List<WidgetSingleApplyMBRInfo> m_listInfo = new List<WidgetSingleApplyMBRInfo>();
        [UIChildAttribute("single_model")]
        private WidgetSingleApplyMBRInfo m_model;
        [UIChildAttribute("text_empty")]
        private Text m_textEmpty;
        [UIChildAttribute("text_apply_level")]
        private Text m_textApplyLevel;
        [UIChildAttribute("guild_peopleCount")]
        private Text m_textGuildPeopleCount;
        /// <summary>
        /// Threshold in rows. The next page is requested once the vertical scroll position falls to
        /// 3 / m_infoCount or below, e.g. 0.1 with 30 rows loaded.
        /// </summary>
        private int m_ContentRefresh = 3;
        [UIChildAttribute("scroll_content")]
        private RectTransform m_scrollContent;
        [UIChildAttribute("scrollview")]
        private ScrollRect m_scrollView;
        /// <summary>
        /// Rows of the current page still to be built; reaching zero clears m_isLoading.
        /// </summary>
        private int m_surplusCount;
        private int m_totalPage;

        private void Awake()
        {
            this.InitAllChildren();
            this.m_textEmpty.gameObject.SetActive(false);
            // The template stays inactive; CreateInfo instantiates active copies of it.
            this.m_model.gameObject.SetActive(false);
            UIEventListener.Get(this.m_btnSetApply).onClick = new Action<GameObject>(this.OnBtnSetApplyClicked);
            UIEventListener.Get(this.m_btnRecruit).onClick = new Action<GameObject>(this.OnBtnRecruitClicked);
            UIEventListener.Get(this.m_btnOneKeyRefuse).onClick = new Action<GameObject>(this.OnBtnOneKeyRefuseClicked);
            this.m_scrollView.onValueChanged.AddListener(new UnityAction<Vector2>(this.OnScrollValueChange));
            // Keeps the apply-level label current when the setting is changed elsewhere.
            EventBus.Instance.Add("GUILD_CHANGE_APPLY_LEVEL_SUCCESS", new Action<SimpleEvent>(this.onGuildChangeApplyLevelSuccessCallback));
        }

        private WidgetSingleApplyMBRInfo CreateInfo()
        {
            WidgetSingleApplyMBRInfo info = UnityEngine.Object.Instantiate<WidgetSingleApplyMBRInfo>(this.m_model);
            info.gameObject.SetActive(true);
            info.transform.SetParent(this.m_scrollContent);
            // After SetParent, local position and scale are copied from the template, so each copy
            // takes the template's local placement.
            info.transform.localPosition = this.m_model.transform.localPosition;
            info.transform.localScale = this.m_model.transform.localScale;
            // The row's click events route back to this page's handlers.
            info.OnInfoClicked += new WidgetSingleApplyMBRInfo.DOnInfoClicked(this.OnInfoClickedCallback);
            info.OnNeedSetApply += new WidgetSingleApplyMBRInfo.DOnNeedSetApply(this.OnNeedSetApplyCallback);
            return info;
        }

        private void ListClear()
        {
            this.m_currentPage = 0;
            this.m_totalPage = 0;
            this.m_infoCount = 0;
            // Bumping the version makes any running LoadData destroy its pending row and stop.
            this.m_loadVersion++;
            for (int i = 0; i < this.m_listInfo.Count; i++)
            {
                UnityEngine.Object.Destroy(this.m_listInfo[i].gameObject);
            }
            this.m_listInfo.Clear();
            this.m_scrollContent.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Started through StartCoroutineManager; the version check after each yield is what lets
        /// ListClear end it early. With no items the loop never runs, so m_isLoading stays true as
        /// ReqApplyList set it.
        /// </summary>
        private IEnumerator LoadData(List<ConsortiaApplyItem> datas)
        {
            this.m_surplusCount = datas.Count;
            int version = this.m_loadVersion;
            int i = 0;
            while (i < datas.Count)
            {
                WidgetSingleApplyMBRInfo info = this.CreateInfo();
                // The row is created before the yield but only set up and tracked afterward, so a
                // ListClear during this wait is detected here and the row is destroyed.
                yield return null;
                if (version != this.m_loadVersion)
                {
                    UnityEngine.Object.Destroy(info.gameObject);
                    yield break;
                }
                info.Setup(new ApplyMBRData(datas[i]));
                this.m_listInfo.Add(info);
                this.m_surplusCount--;
                if (this.m_surplusCount <= 0)
                {
                    this.m_isLoading = false;
                }
                this.m_infoCount++;
                i++;
            }
        }

        private void OnBtnOneKeyRefuseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            GuildDebug.LogClientNomal("一键拒绝按钮点击");
            GuildDebug.LogClientNomal("请求一键拒绝所有申请");
            ReqConsortiaApplyClear p = new ReqConsortiaApplyClear();
            GuildManager.Instance.ReqGuildApplyClear(p, delegate (RetConsortiaApplyClear callback) {
                AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText4);
                // On reply, all rows are cleared and the empty text is shown.
                this.ListClear();
                this.m_textEmpty.gameObject.SetActive(true);
            });
        }

        private void OnBtnRecruitClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("招募会员按钮点击");
            SoundPlay.Instance.PlayEffectByID(0x33);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildRecruitView, null);
        }

        private void OnBtnSetApplyClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("限制设置按钮点击");
            SoundPlay.Instance.PlayEffectByID(0x33);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildApplyLimitView, null);
        }

        private void OnInfoClickedCallback(ApplyMBRData data)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            GuildIntrantInfoModel model = new GuildIntrantInfoModel {
                GuildMBRData = data
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildIntrantInfoView, model);
        }

        /// <summary>
        /// self is the row that raised the event, so the success case can destroy that exact row.
        /// </summary>
        private void OnNeedSetApplyCallback(WidgetSingleApplyMBRInfo self, ApplyMBRData data, bool agree)
        {
            GuildDebug.LogClientNomal("请求同意审核");
            ReqConsortiaAccept p = new ReqConsortiaAccept {
                apply_id = data.ID,
                agree = agree
            };
            GuildManager.Instance.ReqGuildAccept(p, delegate (RetConsortiaAccept retCallback) {
                GuildDebug.LogServiceNomal("设置审核状态返回结果  retcode=" + ((EAcceptRetType) retCallback.retcode));
                // Retcodes 0 to 6 map to EAcceptRetType in order; any other code shows nothing.
                switch (((EAcceptRetType) retCallback.retcode))
                {
                    case EAcceptRetType.Success:
                        UnityEngine.Object.Destroy(self.gameObject);
                        // The row leaves both the scene and m_listInfo, so a later ListClear does
                        // not destroy it twice.
                        this.m_listInfo.Remove(self);
                        break;

                    case EAcceptRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText5);
                        break;

                    case EAcceptRetType.NoApply:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText6);
                        break;

                    case EAcceptRetType.InternalError:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;

                    case EAcceptRetType.FullMember:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText8);
                        break;

                    case EAcceptRetType.HasJoin:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText9);
                        break;

                    case EAcceptRetType.HaveCD:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText10);
                        break;
                }
            });
        }

        private void OnScrollValueChange(Vector2 arg0)
        {
            if (this.m_isLoading)
            {
                return;
            }
            // Stops at the last page: with total_page 3, page 2 never requests further.
            if (this.m_currentPage >= (this.m_totalPage - 1))
            {
                return;
            }
            // ScrollRect's normalized y runs from 1 at the top to 0 at the bottom. With
            // m_infoCount 0, the float division gives infinity, so any position passes.
            if (arg0.y <= (((float) this.m_ContentRefresh) / ((float) this.m_infoCount)))
            {
                GuildDebug.LogClientNomal(arg0);
                // The page counter advances before the request; a failed reply steps it back.
                this.m_currentPage++;
                this.ReqApplyList(this.m_currentPage);
            }
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            this.SetApplyLevel();
            this.ReqApplyList(0);
        }

        public override void OnTabPageDeactive(int index)
        {
            base.OnTabPageDeactive(index);
            // Deactivation drops all rows and invalidates in-flight loads; the next activation
            // starts again at page 0.
            this.ListClear();
        }

        private void onGuildChangeApplyLevelSuccessCallback(SimpleEvent obj)
        {
            this.SetApplyLevel();
        }

        private void ReqApplyList(int page)
        {
            GuildDebug.LogClientNomal("请求申请列表");
            ReqConsortiaApplyList p = new ReqConsortiaApplyList {
                id = GuildManager.Instance.ID,
                page_nr = page
            };
            // Set before sending, so scrolling cannot request again until this page finishes
            // building or the request fails.
            this.m_isLoading = true;
            GuildManager.Instance.ReqGuildaApplyList(p, delegate (RetConsortiaApplyList retCallback) {
                GuildDebug.LogServiceNomal("返回申请列表结果 retcode=" + retCallback.retcode);
                if (retCallback.retcode != 0)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText3);
                    this.m_isLoading = false;
                    // Only a page advanced by scrolling is rolled back; page 0 has nowhere to go.
                    if (page > 0)
                    {
                        this.m_currentPage = page - 1;
                    }
                }
                else if ((retCallback.page_nr >= retCallback.total_page) && (retCallback.total_page != 0))
                {
                    // A page past the end, e.g. page 3 when total_page is 3, is re-requested as
                    // the last page, 2. When total_page is 0 this is skipped, so an empty list is
                    // shown.
                    this.ReqApplyList(retCallback.total_page - 1);
                }
                else
                {
                    this.m_textGuildPeopleCount.text = GuildManager.Instance.CurrentPeopleCount + "/" + GuildManager.Instance.MaxPeopleCount;
                    // A full guild shows the count in rich-text red.
                    if (GuildManager.Instance.CurrentPeopleCount == GuildManager.Instance.MaxPeopleCount)
                    {
                        this.m_textGuildPeopleCount.text = string.Concat(new object[] { "<color=#FF0000FF>", GuildManager.Instance.CurrentPeopleCount, "/", GuildManager.Instance.MaxPeopleCount, "</color>" });
                    }
                    this.m_textEmpty.gameObject.SetActive(retCallback.items.Count == 0);
                    this.m_btnOneKeyRefuse.SetActive(retCallback.items.Count != 0);
                    this.m_btnRefuseGray.SetActive(retCallback.items.Count == 0);
                    // Stores the server's page numbers, which drive the last-page check in
                    // OnScrollValueChange.
                    this.m_totalPage = retCallback.total_page;
                    this.m_currentPage = retCallback.page_nr;
                    Assets.Scripts.game.common.ui.StartCoroutineManager.Start(this.LoadData(retCallback.items));
                }
            });
        }

        private void SetApplyLevel()
        {
            // Shows the free-entry text when no review is needed; otherwise the level is formatted
            // into GuildCheckJoinText1.
            this.m_textApplyLevel.text = !GuildManager.Instance.NeedReview ? GuildTextConst.FreeEntry : string.Format(GuildTextConst.GuildCheckJoinText1, GuildManager.Instance.ApplyLevel);
        }

        /// <summary>
        /// Member order defines the retcode values 0 to 6.
        /// </summary>
        private enum EAcceptRetType
        {
            Success,
            Nonentity,
            NoApply,
            InternalError,
            FullMember,
            HasJoin,
            HaveCD
        }
    }
}
