/*
 * Paged ranking list for the guild lottery. Opening the view requests page 0. Each server reply
 * updates the page counters and starts a coroutine that adds one row widget per frame. Scrolling
 * near the bottom requests the next page while no load is running. Closing bumps m_loadVersion so
 * that earlier replies and coroutines are dropped, and Back destroys all rows and resets paging.
 */
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using MsgPb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildLottery
{
  public class LotteryRankView : ViewBase
  {
    [UIChild("btn_close")]
    private GameObject m_btnClose;

    [UIChild("scrollview")]
    private ScrollRect m_scrollRect;

    [UIChild("scroll_content")]
    private Transform m_scrollContent;

    [UIChild("Text_list_empty")]
    private GameObject m_textEmpty;

    [UIChild("single_model")]
    private WidgetSingleLotteryRankInfo m_singleModel;

    /// <summary>
    /// Row widgets created so far; Back destroys them.
    /// </summary>
    private List<WidgetSingleLotteryRankInfo> m_showDatas = new List<WidgetSingleLotteryRankInfo>();
    /// <summary>
    /// Set for each request and cleared only after every row of a page has been added, so scrolling
    /// cannot request overlapping pages.
    /// </summary>
    private bool m_isLoading;
    private int m_currentPage;
    private int m_totalPage;
    /// <summary>
    /// Number of rows added so far, used to scale the scroll threshold.
    /// </summary>
    private int m_logCount;
    /// <summary>
    /// Generation counter. Each request and coroutine captures it and compares it later.
    /// </summary>
    private int m_loadVersion;
    /// <summary>
    /// How many rows from the bottom trigger loading the next page.
    /// </summary>
    private int m_ContentRefresh = 3;

    private void Awake()
    {
      // Binds the UIChild fields; this must run before the listener setup below.
      this.InitAllChildren();
      m_scrollRect.onValueChanged.AddListener(OnScrollValueChange);
      UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
      m_textEmpty.SetActive(false);
    }

    private void Start()
    {
      // Hides the template that rows are cloned from.
      m_singleModel.gameObject.SetActive(false);
    }
    
    public override void Open(PanelModelBase model)
    {
      base.Open(model);
      ReqRankList(0);
    }
    
    public override void Back()
    {
      base.Back();
      m_currentPage = 0;
      m_totalPage = 0;
      m_logCount = 0;
      // Invalidates pending replies and row coroutines started before closing.
      m_loadVersion++;
      for (int i = 0; i < m_showDatas.Count; i++)
      {
        Destroy(m_showDatas[i].gameObject);
      }
      m_showDatas.Clear();
      // Resets the content position for the next Open.
      m_scrollContent.localPosition = Vector3.zero;
    }

    private void OnBtnCloseClicked(GameObject obj)
    {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
      Back();
    }
    
    private void OnScrollValueChange(Vector2 arg0)
    {
      if (m_isLoading)
      {
        return;
      }
      // Pages start at 0, so with 3 pages the last is 2 and no further request follows.
      if (m_currentPage >= m_totalPage - 1)
      {
        return;
      }
      // The vertical normalized position is 1 at the top and 0 at the bottom. With 20 rows the
      // threshold is 3 / 20 = 0.15, so the next page loads once the position drops to 0.15 or
      // below. With no rows, the float division gives positive infinity and this check never
      // blocks.
      if (arg0.y > 1f * m_ContentRefresh / m_logCount)
      {
        return;
      }
      GuildDebug.LogClientNomal(arg0);
      m_currentPage++;
      ReqRankList(m_currentPage);
    }

    private void ReqRankList(int page)
    {
      GuildDebug.LogClientNomal("请求公会博彩排行榜");
      m_isLoading = true;
      ReqConsortiaLotteryRank req = new ReqConsortiaLotteryRank();
      req.page_nr = page;
      // Captured so the reply can tell whether the view was closed in the meantime.
      int version = m_loadVersion;
      GuildManager.Instance.ReqGuildLotteryRank(req, delegate(RetConsortiaLotteryRank retCallback)
      {
        if (version != m_loadVersion)
        {
          return;
        }
        GuildDebug.LogServiceNomal("请求公会博彩排行榜返回结果类型  retcode = " + retCallback.retcode);
        if (retCallback.retcode != 0)
        {
          AlertPup.Instance().Alert(GuildTextConst.GuildLotteryRankText1);
          return;
        }
        m_textEmpty.SetActive(retCallback.items.Count == 0);
        // The page number is taken from the reply rather than from the request.
        m_currentPage = retCallback.page_nr;
        m_totalPage = retCallback.total_page;
        // Rows are built in a coroutine, so a large page is spread over several frames.
        StartCoroutineManager.Start(LoadData(retCallback.items));
      });
    }

    private IEnumerator LoadData(List<ConsortiaLotteryRankItem> datas)
    {
      int version = m_loadVersion;
      for (int i = 0; i < datas.Count; i++)
      {
        WidgetSingleLotteryRankInfo widget = CreateShowWidget();
        // One row per frame. The version check after the wait catches a close and discards the row
        // just made.
        yield return null;
        if (version != m_loadVersion)
        {
          Destroy(widget.gameObject);
          yield break;
        }
        widget.SetData(datas[i]);
        m_showDatas.Add(widget);
        m_logCount++;
      }
      m_isLoading = false;
    }
    
    private WidgetSingleLotteryRankInfo CreateShowWidget()
    {
      // Clone of the hidden template; it is activated because the template is inactive.
      WidgetSingleLotteryRankInfo item = Instantiate(m_singleModel);
      item.gameObject.SetActive(true);
      item.transform.SetParent(m_scrollContent);
      // SetParent keeps the world transform by default, so the local scale and depth are reset
      // here.
      item.transform.localScale = Vector3.one;
      Vector3 position = item.transform.localPosition;
      item.transform.localPosition = new Vector3(position.x, position.y, 0f);
      return item;
    }
  }
}
