/*
 * Tells the server the player won a beach-festival battle and reacts to its reply. The constructor
 * sends the request, so creating an instance is the whole action. The callback decodes the reply,
 * and ret_code picks among opening the win panel, logging only, or alerting and returning to the
 * main view.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.operateactivity.oabeachestival;
using game.modules.operateactivity.oabeachfestival.model;
using MsgPb;
using UnityEngine;

namespace game.modules.operateactivity.oabeachfestival.beachbattle
{
    /// <summary>
    /// MVC:逻辑层
    /// 请求逻辑：本控制器在用户请求战斗胜利后，向服务器发送胜利的请求，服务器返回“成功”后则开启胜利界面
    /// </summary>
    public class BeachFestivalWinController
    {
        public BeachFestivalWinController()
        {
            BeachFestivalManager.Instance.ReqBattle(
                result: (int)BeachFestivalBattleRoleModel.BattleResult.Win,
                callBack: (byte[] msg) =>
                {
                    // The raw callback bytes are read as RetBeachLifeAward, the same reply type
                    // the loss path uses.
                    RetBeachLifeAward retMsg = jalvonia.game.common.network.ProtobufHelper.DeSerialize<RetBeachLifeAward>(msg);
                    //处理服务器返回的信息，根据成功、失败情况打开战斗胜利的界面
                    if (retMsg.ret_code == 0)   //成功响应请求
                    {
                        BeachFestivalBattleWinModel model = new BeachFestivalBattleWinModel();
                        model.RetAward = retMsg.award;
                        DOAUIPanelManager.Instance.OpenPanel(
                            vo: ModuleVoAssemble.BeachFestivalBattleWinView, model: model);
                    }
                    else if (retMsg.ret_code == 1) //活动结束
                    {
                        // With ret_code 1 nothing is shown and no navigation happens; only the
                        // warning is written.
                        SuperDebug.LogWarning("活动结束了，战斗胜利将要回到主界面！ ret_code：" + retMsg.ret_code);
                    }
                    else //其他错误，返回主界面
                    {
                        // Codes other than 0 and 1 show the activity-over tip first, then switch
                        // to the main game view.
                        AlertPup.Instance().Alert(TextCsv.Load("beachlife_over_tips"));
                        WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JGameMain);
                        SuperDebug.LogWarning("活动结束了，战斗胜利将要回到主界面！ret_code：" + retMsg.ret_code);
                    }
                }
            );
        }
    }
}
