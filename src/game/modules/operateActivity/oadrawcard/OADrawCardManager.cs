/*
 * Serves the draw-card activity as a lazy singleton. It fetches the activity info into retptInfo,
 * requests the ranking, sends draw purchases after a local price check, and gives colors and image
 * names by rank. Each server call handles results the same way: code 0 runs the callback, code 2
 * shows the UI_Common_Text_149 alert, and any other code shows a localized message followed by the
 * code. In those error cases the callback is not run. Prices come from the CommonObj record with
 * key 1, read once when the singleton is built.
 */
using UnityEngine;
using jalvonia.game.common.network;
using MsgPb;
using game.common;
using System;
using game.modules.phpcount;
using game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;

namespace game.modules.operateactivity.oadrawcard
{
    public class OADrawCardManager
    {
        static OADrawCardManager _instance;
        public static OADrawCardManager Instance
        {
            get
            {
                return _instance ?? (_instance = new OADrawCardManager());
            }
        }

        private CommonObj _commonObj;

        public OADrawCardManager()
        {
            _commonObj = StaticData.GetData<CommonObj>(1);
        }

        /// <summary>
        /// Set only by OpenOADrawCardView. OnDrawCard reads it without a null check, so a
        /// successful fetch must come first.
        /// </summary>
        public RetptInfo retptInfo;

        public bool hasRedDot
        {
            get{
                return HasRedDot();
            }
        }

        public void OpenOADrawCardView(bool isSave = true)
        {
            // The fetched info replaces retptInfo before the panel opens, so the panel and later
            // draws see current free times and prices.
            GetOADrawCardData((data) =>
            {
                retptInfo = data;
                if (retptInfo.ret_code == 0)
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.oaDrawCard,null,isSave);
                }
                else if(retptInfo.ret_code == 2)
                {
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_149");
                }else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_72") + retptInfo.ret_code);
                }
            });
        }

        /// <summary>
        /// Calls back only on retcode 0; on other codes the caller never hears back.
        /// </summary>
        public void GetRankInfo(Action<RetRankListCkList> callBack)
        {
            ReqRankList req = new ReqRankList();
            req.rank_type = 7;
            DOAService.Instance.CallRemote<ReqRankList>(Command.REQ_RANK_LIST, req, Command.RET_RANK_LIST_CKINFO, (msg) =>
            {
                RetRankListCkList list = ProtobufHelper.DeSerialize<RetRankListCkList>(msg);
                if (list.retcode == 0)
                {
                    callBack.Invoke(list);
                }
                else if (list.retcode == 2)
                {
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_149");
                }else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_72") + list.retcode);
                }
                
            });
        }

        public void GetOADrawCardData(Action<RetptInfo> callBack)
        {
            RequeryptInfo req = new RequeryptInfo();
            DOAService.Instance.CallRemote<RequeryptInfo>(Command.REQ_DYNAMIC_PT_INFO, req, Command.RET_DYNAMIC_PT_INFO, (msg) =>
            {
                RetptInfo info = ProtobufHelper.DeSerialize<RetptInfo>(msg);
                if (info.ret_code == 0)
                {
                    callBack.Invoke(info);
                }
                else if (info.ret_code == 2)
                {
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_149");
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_72") + info.ret_code);
                }
            });
        }

        /// <summary>
        /// Type 0 uses the single-draw prices and spends a free draw when one is left; type 1 uses
        /// the ten-draw prices. cktype 0 selects gem prices and 1 box prices; any other cktype
        /// leaves cost at 0. If tickets fall short, jumpOtherView runs, the charge view opens and
        /// no request is sent. For example, free_times 0, cktype 1, ticket 50 and open_box_price
        /// 100 gives 50 &lt; 100, which leads to the charge view. Any other type value skips every
        /// check and sends its number as ptype.
        /// </summary>
        public void OnDrawCard(int type, Action<RetBuyPt> callBack, Action jumpOtherView = null)
        {
            if (type == 0)
            {
                if (retptInfo.free_times <= 0)
                {
                    int cost = 0;
                    if (retptInfo.cktype == 0)
                    {
                        cost = _commonObj.one_gem_price;
                    }
                    else if (retptInfo.cktype == 1)
                    {
                        cost = _commonObj.open_box_price;
                    }
                    if (UserManager.Instance.UserInfo.ticket < cost)
                    {
                        if (jumpOtherView != null)
                        {
                            jumpOtherView.Invoke();
                        }
                        WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView,true);
                        return;
                    }
                    else
                    {
                        // The cost is recorded before the request is sent, whatever the server
                        // later answers.
                        PhpCountManager.Instance.DiamondCost(28, cost);
                    }
                }
                else
                {
                    // A free draw is counted down locally before the request, so hasRedDot
                    // reflects it at once.
                    retptInfo.free_times -= 1;
                }
            }
            else if(type == 1)
            {
                int cost = 0;
                if (Instance.retptInfo.cktype == 0)
                {
                    cost = _commonObj.ten_gem_price;
                }
                else if (Instance.retptInfo.cktype == 1)
                {
                    cost = _commonObj.ten_open_box;
                }
                if (UserManager.Instance.UserInfo.ticket < cost)
                {
                    if (jumpOtherView != null)
                    {
                        jumpOtherView.Invoke();
                    }
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                    return;
                }
                else
                {
                    PhpCountManager.Instance.DiamondCost(28, cost);
                }
            }
            ReqBuyPt req = new ReqBuyPt();
            req.ptype = type;
            DOAService.Instance.CallRemote<ReqBuyPt>(Command.REQ_DYNAMIC_PT_CK, req, Command.RET_DYNAMIC_PT_CK, (msg) =>
            {
                RetBuyPt info = ProtobufHelper.DeSerialize<RetBuyPt>(msg);
                if (info.retcode == 0)
                {
                    callBack(info);
                }
                else if (info.retcode == 2)
                {
                    // On code 2 the OADrawCardOver event is sent on the event bus before the alert
                    // is shown.
                    EventBus.Instance.Dispatch("OADrawCardOver");
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_149");
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_72") + info.retcode);
                }
            });
        }

        /// <summary>
        /// 返回内卷排行榜描边颜色
        /// </summary>
        public Color32 GetInteralRankItemColor(int rank)
        {
            // Ranks 1 to 3 get their own colors; 4 to 6 and every other value, including 0 or
            // negative, get RGB (3, 255, 157).
            Color32 color32 = new Color32();
            switch (rank)
            {
                case 1:
                    color32 = new Color32(255, 248, 0, 255);
                    break;
                case 2:
                    color32 = new Color32(255, 123, 244, 255);
                    break;
                case 3:
                    color32 = new Color32(106, 255, 253, 255);
                    break;
                case 4:
                case 5:
                case 6:
                    color32 = new Color32(3, 255, 157, 255);
                    break;
                default:
                    color32 = new Color32(3, 255, 157, 255);
                    break;
            }
            return color32;
        }

        /// <summary>
        /// Only ranks 1 to 3 have an image name; any other rank returns an empty string.
        /// </summary>
        public string GetInteralRankImageName(int rank)
        {
            string imgName = string.Empty;
            switch (rank)
            {
                case 1:
                    imgName = "deseno_1";
                    break;
                case 2:
                    imgName = "deseno_2";
                    break;
                case 3:
                    imgName = "deseno_3";
                    break;
            }
            return imgName;
        }

        /// <summary>
        /// Wraps the text in a rich-text color tag chosen by index; index 2 with "x" gives
        /// &lt;color='#ff7bf4'&gt;x&lt;/color&gt;. Any index other than 1 to 3 gets the same tag as
        /// 4.
        /// </summary>
        public string GetRankAwardStringColor(string contnt,int index)
        {
            switch (index)
            {
                case 1:
                    return string.Format("<color='#FFF700FF'>{0}</color>", contnt);
                case 2:
                    return string.Format("<color='#ff7bf4'>{0}</color>", contnt);
                case 3:
                    return string.Format("<color='#03FCFF'>{0}</color>", contnt);
                case 4:
                case 5:
                case 6:
                    return string.Format("<color='#03FF9DFF'>{0}</color>", contnt);
                default:
                    return string.Format("<color='#03FF9DFF'>{0}</color>", contnt);
            }
        }

        /// <summary>
        /// True only when some award has award_state 1 and free_times is above 0. A claimable award
        /// with no free draws left gives false, and so does a null retptInfo.
        /// </summary>
        bool HasRedDot()
        {
            bool hasRed = false;
            if (retptInfo != null)
            {
                for (int i = 0; i < retptInfo.pt_awards.Count; i++)
                {
                    if (retptInfo.pt_awards[i].award_state == 1)
                    {
                        hasRed = true;
                        break;
                    }
                }
                hasRed &= retptInfo.free_times > 0;
            }
            return hasRed;
        }
    }

    
}
