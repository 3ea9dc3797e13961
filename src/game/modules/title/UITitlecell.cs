/*
 * Fills one row of the title list for a title id: background, attribute lines, how-to-get or
 * progress text, price, and the single action button that fits. SetData first clears all buttons
 * and handlers and stops any running countdown. It then branches on whether TitleDataManager holds
 * obtained data for the title. Owned titles get a wear or take-off button. That button sends a
 * change request to the server and swaps the two buttons locally once the result reports success.
 * Unowned titles get a go-to button, a buy button, or none, depending on how the title is
 * obtained. Owned timed titles count down once a second through InvokeRepeating.
 */
using UnityEngine;
using game.common.ui.events;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using MsgPb;
using AssemblyCSharp;
using Assets.Scripts.lib.superList;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common.manager;
using game.common.timer;
using Assets.Scripts.lib;
using game.modules.guild;
using game.modules.battle.tournament.view;
using game.modules.battle;

namespace game.modules.title
{
    public class UITitlecell : SuperListCell
    {
        [UIChildAttribute("Image_yellow_bg")]
        private GameObject _imageYellow;
        [UIChildAttribute("Image_blue_bg")]
        private GameObject _imageBlue;
        [UIChildAttribute("Image_reputation_cell")]
        private GameObject _titleImage;
        [UIChildAttribute("Text_xsch")]
        private Text _xschText;
        [UIChildAttribute("Text_time")]
        private Text _remaiTimeText;
        [UIChildAttribute("Text_time_remain")]
        private GameObject _remainTimerObj;
        /// <summary>
        /// Labels for the title's attribute lines, filled by SetTextInfo; labels without an
        /// attribute are hidden.
        /// </summary>
        [UIListAttribute("Text_cell", 1, 3)]
        private List<Text> _celList;
        [UIChildAttribute("Text_how_to_get")]
        private Text _getWayText;
        [UIChildAttribute("Panel_price")]
        private GameObject _panelPrice;
        [UIChildAttribute("Image_coin")]
        private GameObject _imageCoin;
        [UIChildAttribute("Text_coin_num")]
        private Text _textCoin;
        [UIChildAttribute("btn_pd")]
        private GameObject _dressBtn;
        [UIChildAttribute("btn_gm")]
        private GameObject _buyBtn;
        [UIChildAttribute("btn_xx")]
        private GameObject _setDownBtn;
        [UIChildAttribute("btn_qw")]
        private GameObject _goToBtn;
        /// <summary>
        /// Id of the title currently shown; the button handlers use it to build their requests.
        /// </summary>
        private int m_titleId;
        /// <summary>
        /// Seconds left on a timed title, decremented by showTime.
        /// </summary>
        private long cdTime;
        //--------------------------------------------------------------
        private void Awake()
        {
            // Binds the attributed fields; the timer widgets stay hidden until an owned timed
            // title is shown.
            this.InitAllChildren();
            _remaiTimeText.gameObject.SetActive(false);
            _remainTimerObj.SetActive(false);
        }
        /// <summary>
        /// The same cell can be filled again through SetData, so every button is hidden and
        /// unhooked first. Otherwise a previous title's button and handler would remain.
        /// </summary>
        private void resetAll()
        {
            UIEventListener.Get(_dressBtn).onClick = null;
            UIEventListener.Get(_buyBtn).onClick = null;
            UIEventListener.Get(_setDownBtn).onClick = null;
            UIEventListener.Get(_goToBtn).onClick = null;
            _dressBtn.SetActive(false);
            _buyBtn.SetActive(false);
            _setDownBtn.SetActive(false);
            _goToBtn.SetActive(false);
        }
        public override bool SetData(object _data)
        {
            resetAll();
            // The list hands each cell a boxed title id, so anything other than an int throws
            // here.
            m_titleId = (int)_data;
            TitleObj titleData = StaticData.GetData<TitleObj>(m_titleId);
            //----------------------------------
            TextureUtil.SetImageWithPng(_titleImage, titleData.icon, GameUIPath.GoodsIcon);
            TitleData titleInfo = TitleDataManager.Instance.GetObtainTitleData(m_titleId);
            //所有称号都显示属性
            SetTextInfo(_celList, titleData.permanentattribute);
            //times
            CancelInvoke();
            if (titleInfo != null)//have title
            {
                _imageYellow.SetActive(true);
                _imageBlue.SetActive(false);
                // Only a nature above 1 shows the remaining-time widgets and starts the countdown.
                if (titleData.nature > 1)
                {
                    _xschText.text = TextCsv.Load("title_currency_6");
                    _remainTimerObj.SetActive(true);
                    setRemainTime((int)titleInfo.indate);
                }
                else
                {
                    _xschText.text = TextCsv.Load("title_currency_7");
                    _remaiTimeText.gameObject.SetActive(false);
                    _remainTimerObj.SetActive(false);
                }
                // Type 2 shows neither how-to-get text nor price. Other types show their dec3 text
                // followed by the "done" suffix.
                if (titleData.type == 2)
                {
                    _getWayText.gameObject.SetActive(false);
                    _panelPrice.SetActive(false);
                }
                else
                {
                    _getWayText.gameObject.SetActive(true);
                    _getWayText.text = TextCsv.Load(titleData.dec3) + TitleTextConst.HaveDone();
                    _panelPrice.SetActive(false);
                }
                // Exactly one of take-off or wear is offered, depending on whether this id is the
                // one in TitleDataManager.EquipmentTitleId.
                if (m_titleId == TitleDataManager.Instance.EquipmentTitleId)
                {
                    _setDownBtn.SetActive(true);
                    UIEventListener.Get(_setDownBtn).onClick = onSetDownBtnClick;
                }
                else
                {
                    _dressBtn.SetActive(true);
                    UIEventListener.Get(_dressBtn).onClick = onDressBtnClick;
                }
            }
            else
            {
                _imageYellow.SetActive(false);
                _imageBlue.SetActive(true);
                if (titleData.nature > 1)
                {
                    _xschText.text = TextCsv.Load("title_currency_6");
                }
                else
                {
                    _xschText.text = TextCsv.Load("title_currency_7");
                }
                _remaiTimeText.gameObject.SetActive(false);
                _remainTimerObj.SetActive(false);
                // Unowned rows: level-reach titles show progress and a go-to button, bought titles
                // show price and a buy button, and system-obtained titles get no button.
                switch (titleData.type)
                {
                    case (int)TitleObtainType.LevelReach:
                        {
                            #region refresh current progress
                            _panelPrice.SetActive(false);
                            string str = string.Empty;
                            switch ((TitleCondition)titleData.system_type)
                            {
                                case TitleCondition.ArenaRanking:
                                    // A rank of 0 or less counts as unranked and shows the
                                    // no-ranking text; the other ranking cases follow the same
                                    // rule.
                                    str = TitleDataManager.Instance.JJCRank <= 0 ? TitleTextConst.NoRanking() : string.Format(TitleTextConst.CurRanking(), TitleDataManager.Instance.JJCRank);
                                    break;
                                case TitleCondition.CompetitionRanking:
                                    str = TitleDataManager.Instance.ZBSRank <= 0 ? TitleTextConst.NoRanking() : string.Format(TitleTextConst.CurRanking(), TitleDataManager.Instance.ZBSRank);
                                    break;
                                case TitleCondition.GuildBattleRanking:
                                    // Guild battle rank is shown only for players in a guild;
                                    // others see the no-guild text instead.
                                    if (GuildManager.Instance.HasGuild == false)
                                    {
                                        str = TitleTextConst.NotHaveGuild();
                                    }
                                    else
                                    {
                                        str = TitleDataManager.Instance.GHZRank <= 0 ? TitleTextConst.NoRanking() : string.Format(TitleTextConst.CurRanking(), TitleDataManager.Instance.GHZRank);
                                    }
                                    break;
                                case TitleCondition.TournamentBattleNum:
                                    // number[0] is the battle count the player must reach.
                                    str = string.Format(TitleTextConst.CurProgress(), TitleDataManager.Instance.TTAllBattleCount, titleData.number[0]);
                                    break;
                                case TitleCondition.TournamentRanking:
                                    str = TitleDataManager.Instance.TTRank <= 0 ? TitleTextConst.NoRanking() : string.Format(TitleTextConst.CurRanking(), TitleDataManager.Instance.TTRank);
                                    break;
                                case TitleCondition.TournamentDan:
                                    str = string.Format(TitleTextConst.CurDan(), TitleDataManager.Instance.CurDan(TournamentManager.Instance.TournamentInfo.level, TournamentManager.Instance.TournamentInfo.smallLevel));
                                    break;
                                case TitleCondition.TournamentUseHeroNum:
                                    // number[0] selects what TournamentHeroUseTimes counts and
                                    // number[1] is the target, e.g. 3 of 10.
                                    str = string.Format(TitleTextConst.CurProgress(), TitleDataManager.Instance.TournamentHeroUseTimes(titleData.number[0]), titleData.number[1]);
                                    break;
                            }
                            #endregion
                            _getWayText.gameObject.SetActive(true);
                            _getWayText.text = TextCsv.Load(titleData.dec3) + str;
                            _goToBtn.SetActive(true);
                            UIEventListener.Get(_goToBtn).onClick = ongoToBtnClick;
                        }
                        break;
                    case (int)TitleObtainType.Buy:
                        {
                            _getWayText.gameObject.SetActive(false);
                            // For bought titles the dec3 text is the price itself; int.Parse
                            // throws if it is not a whole number.
                            int price = int.Parse(TextCsv.Load(titleData.dec3));
                            // Currency 0 is compared against gold; any other value is compared
                            // against ticket. The price turns red when the balance is below it.
                            if (titleData.currencytype == 0)//gold
                            {
                                TextureUtil.SetImageWithPng(_imageCoin, "icon_money", GameUIPath.Common);
                                _textCoin.color = UserManager.Instance.UserInfo.gold < price ? ColorConst.LackRed : ColorConst.GoldColor;
                            }
                            else
                            {
                                TextureUtil.SetImageWithPng(_imageCoin, "icon_diamond", GameUIPath.Common);
                                _textCoin.color = UserManager.Instance.UserInfo.ticket < price ? ColorConst.LackRed : ColorConst.GoldColor;
                            }
                            _textCoin.text = price.ToString();
                            _panelPrice.SetActive(true);
                            _buyBtn.SetActive(true);
                            UIEventListener.Get(_buyBtn).onClick = onBuyBtnClick;
                        }
                        break;
                    case (int)TitleObtainType.SystemObtain:
                        break;
                }
            }
            // The base call runs last, after the cell has been fully drawn.
            return base.SetData(_data);
        }
        /// <summary>
        /// Each entry is "type%flag%value" split on '%'. Example "3%0%150": if type 3 is not a
        /// value type, it shows "+150%". If it is a value type, flag "0" shows "+150", while
        /// another flag such as "3%8%150" shows "+8%". The array is expected to have at most as
        /// many entries as there are labels.
        /// </summary>
        private void SetTextInfo(List<Text> AttrLabelList, string[] strArray)
        {
            int AttrLabelNum = AttrLabelList.Count;
            int strArrayNum = strArray.Length;
            // Labels beyond the number of entries are hidden, so a title with fewer attributes
            // shows no stale lines.
            for (int i = strArrayNum; i < AttrLabelNum; i++)
            {
                AttrLabelList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < strArrayNum; i++)
            {
                string[] s1 = strArray[i].Split('%');
                AttrLabelList[i].gameObject.SetActive(true);
                int attr = int.Parse(s1[0]);
                string attrName = GameTextConst.GetRoleAttributeTypeName((AttributeType)attr).Split('(')[0];
                AttributeTypeConfigObj attrConfig = StaticData.GetData<AttributeTypeConfigObj>(attr);
                if (!attrConfig.is_value)
                {
                    AttrLabelList[i].text = string.Format("{0} <color=#00FF00FF>+{1}%</color>", attrName, s1[2]);
                }
                else
                {
                    if (s1[1] == "0")
                    {
                        AttrLabelList[i].text = string.Format("{0} <color=#00FF00FF>+{1}</color>", attrName, s1[2]);
                    }
                    else
                    {
                        AttrLabelList[i].text = string.Format("{0} <color=#00FF00FF>+{1}%</color>", attrName, s1[1]);
                    }
                }
            }
        }
        /// <summary>
        /// Subtracts the server clock from indate, so both must be in seconds for the formatters to
        /// be right.
        /// </summary>
        private void setRemainTime(int time)
        {
            _remaiTimeText.gameObject.SetActive(true);
            cdTime = time - ServerTime.Instance.GetTime();
            // Remaining times of a day (86,400 s) or more include days. Example: 90,000 s is
            // formatted by SecondsToDHHMMSS, while 3,600 s is formatted by SecondsToHHMMSS.
            _remaiTimeText.text = cdTime >= 24 * 60 * 60 ? TimeUtils.SecondsToDHHMMSS(cdTime) : TimeUtils.SecondsToHHMMSS(cdTime);
            // Invoked by method name, so renaming showTime silently stops the countdown.
            InvokeRepeating("showTime", 1, 1);
        }
        private void showTime()
        {
            // Ticks once a second, clamps at 0, then clears the text and stops.
            --cdTime;
            if (cdTime < 0)
            {
                cdTime = 0;
                _remaiTimeText.text = string.Empty;
                // Cancels only this method, unlike the argument-free CancelInvoke in SetData.
                CancelInvoke("showTime");
                return;
            }
            _remaiTimeText.text = cdTime >= 24 * 60 * 60 ? TimeUtils.SecondsToDHHMMSS(cdTime) : TimeUtils.SecondsToHHMMSS(cdTime);
        }

        private void onDressBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            RequestChangeTitle request = new RequestChangeTitle();
            // Sends the shown title's id; the server's TITLE_OPERATE_RESULT reply is deserialized
            // and checked by ResponseOperateResult.
            request.id = (uint)m_titleId;
            DOAService.Instance.CallRemote<RequestChangeTitle>(Command.REQUEST_CHANGE_TITLE, request, Command.TITLE_OPERATE_RESULT, (byte[] msg) => {
                TitleOperateResult response = ProtobufHelper.DeSerialize<TitleOperateResult>(msg);
                // On success the buttons swap to take-off locally; other rows are not touched
                // here.
                ResponseOperateResult(response, () =>
                {
                    UIEventListener.Get(_dressBtn).onClick = null;
                    _dressBtn.SetActive(false);
                    _setDownBtn.SetActive(true);
                    UIEventListener.Get(_setDownBtn).onClick = onSetDownBtnClick;
                });
            });
        }

        private void onSetDownBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            RequestChangeTitle request = new RequestChangeTitle();
            // Id 0 asks the server to take the title off, matching onTitleChange's reading of 0 as
            // "none".
            request.id = 0;
            DOAService.Instance.CallRemote<RequestChangeTitle>(Command.REQUEST_CHANGE_TITLE, request, Command.TITLE_OPERATE_RESULT, (byte[] msg) => {
                TitleOperateResult response = ProtobufHelper.DeSerialize<TitleOperateResult>(msg);
                ResponseOperateResult(response, () =>
                {
                    UIEventListener.Get(_setDownBtn).onClick = null;
                    _setDownBtn.SetActive(false);
                    _dressBtn.SetActive(true);
                    UIEventListener.Get(_dressBtn).onClick = onDressBtnClick;
                });
            });
        }

        private void ongoToBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The cell's list index is saved so UITitleView.SetRightSuperList can scroll back to
            // it on tab 1 after the player returns.
            TitleDataManager.Instance.SuperListCellIndex = index;
            // The title's achievement_id is used as the function-unlock type that decides where
            // the player is sent.
            WrapViewManager.Instance.WrapView((EFuncUnlockType)StaticData.GetData<TitleObj>(m_titleId).achievement_id, new object[] { });
        }

        private void onBuyBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The purchase goes entirely through TitleDataManager; this cell changes nothing
            // itself.
            TitleDataManager.Instance.ReqBuyTitle(m_titleId);
        }

        /// <summary>
        /// Only a success result runs the callback, so on failure the buttons keep their old state.
        /// Any other code is logged and shown as a generic error alert.
        /// </summary>
        private void ResponseOperateResult(TitleOperateResult response, Action callBack)
        {
            TitleOperateType result = (TitleOperateType)response.result;
            switch (result)
            {
                case TitleOperateType.TitleOperateType_Success:
                    if (callBack != null)
                    {
                        callBack();
                    }
                    break;
                default:
                    SuperDebug.LogWarning("=== Server error code: " + response.result + " ===");
                    AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                    break;
            }
        }
    }
}
