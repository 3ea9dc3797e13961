/*
 * Wraps the beach activity's server requests and opens its main view. OpenBeachView checks that
 * the activity is open, asks the server for its info, and then either opens the view with the
 * reply or shows an alert. The dice, dice-info and award requests hand the raw reply bytes to the
 * caller to decode. ReqGetDice decodes its own reply and calls back only on success. Box awards go
 * through the shared activity manager instead of a request of their own.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info;
using game.common.info.data;
using game.common.manager;
using game.common.ui;
using game.modules.album;
using MsgPb;
using System;
using UnityEngine;

namespace game.modules.operateactivity.oabeachestival
{
    public class BeachFestivalManager
    {
        /// <summary>
        /// Created on the first read of Instance and kept for the rest of the run. The private
        /// constructor leaves Instance as the only way to get one.
        /// </summary>
        private static BeachFestivalManager _instance;

        private BeachFestivalManager()
        { }

        public static BeachFestivalManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BeachFestivalManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// isRetainAfter is passed unchanged to OpenPanel. The guess game passes false when it
        /// returns to this view.
        /// </summary>
        public void OpenBeachView(bool isRetainAfter = true)
        {
            // Checked before any request is sent, so a closed activity never reaches the server.
            if (!OperateActivityManager.Instance.OAIsOpening(DynamicActivityId.DynamicActivity_BeachLife))
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_34"));
                return;
            }


            DOAService.Instance.CallRemote<ReqBeachLifeInfo>(Command.REQ_BEACHLIFE_INFO, null, Command.RET_BEACHLIFE_INFO, (msg) =>
             {
                 RetBeachLifeInfo retInfo = ProtobufHelper.DeSerialize<RetBeachLifeInfo>(msg);
                 // ret_code 0 opens the view with the whole reply as its model. Code 1 and any
                 // other code each show their own localized alert and open nothing.
                 if (retInfo.ret_code == 0)
                 {
                     var model = new game.modules.operateactivity.oabeachfestival.model.BeachFestivalViewModel();
                     model.info = retInfo;
                     DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BeachFestivalView, model, isRetainAfter);
                 }
                 else if(retInfo.ret_code == 1){
                     AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_68"));
                 }
                 else{
                     AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_69"));
                 }
            });

           
        }

        public void ReqThrowDice(System.Action<byte[]> callBack)
        {
            DOAService.Instance.CallRemote<ReqBeachLifeDice>(Command.REQ_BEACHLIFE_DICE, null, Command.RET_BEACHLIFE_DICE,callBack);
        }

        public void ReqGetBoxAward(DynamicActivityId oAId,int index,System.Action<RetDynamicActivityGetAward> succeedCallback)
        {
            OperateActivityManager.Instance.ReqGetOAItemAward(oAId, index, succeedCallback);
        }

        /// <summary>
        /// result is sent as it is. The guess game sends 1 for a right guess and 2 for a wrong one.
        /// </summary>
        public void ReqBattle(int result,System.Action<byte[]> callBack)
        {
            ReqBeachLifeAward msg = new ReqBeachLifeAward();
            msg.result = result;
            DOAService.Instance.CallRemote<ReqBeachLifeAward>(Command.REQ_BEACHLIFE_AWARD, msg, Command.RET_BEACHLIFE_AWARD, callBack);
        }

        public void ReqGetDiceInfo(System.Action<byte[]> callBack)
        {
            DOAService.Instance.CallRemote<ReqBeachLifeDiceInfo>(Command.REQ_BEACHLIFE_DICEINFO,null,Command.RET_BEACHLIFE_DICEINFO, callBack);
        }

        /// <summary>
        /// On ret_code 1 or any other failure, only a warning is logged and callBack is not run, so
        /// the caller gets no reply to react to.
        /// </summary>
        public void ReqGetDice(int index, Action<RetBeachLifeGetDice> callBack)
        {
            ReqBeachLifeGetDice msg = new ReqBeachLifeGetDice();
            msg.index = index;
            DOAService.Instance.CallRemote<ReqBeachLifeGetDice>(Command.REQ_BEACHLIFE_GETDICE,msg,Command.RET_BEACHLIFE_GETDICE, (callBackMsg)=>
            {
                RetBeachLifeGetDice _info = ProtobufHelper.DeSerialize<RetBeachLifeGetDice>(callBackMsg);
                if(_info.ret_code == 0)
                {
                    callBack(_info);
                }
                else if(_info.ret_code == 1)
                {
                    SuperDebug.LogWarning("活动不存在！");
                }
                else
                {
                    SuperDebug.LogWarning("配置错误！");
                }
            });
        }

    }
}
