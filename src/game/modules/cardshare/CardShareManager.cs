/*
 * A lazily created singleton for card sharing. The caller first sets the fashion id, then calls
 * OnShare. That sends a share request with the id to the server, and on a zero return code opens
 * the goods-acquired panel showing the share reward from the common config.
 */
using System.Collections.Generic;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using MsgPb;
using UnityEngine;
using jalvonia.game.modules.DrawCard;
using UnityEngine.UI;

namespace game.modules.cardshare
{
    public class CardShareManager
    {
        private static CardShareManager _instance;
        private int _curFhasionId;
        public static CardShareManager Instance
        {
            // The instance is created on first access and reused after that.
            get { return _instance ?? (_instance = new CardShareManager()); }
        }

        /// <summary>
        /// Write-only. If it is never set before OnShare, the request sends 0.
        /// </summary>
        public int CurFhasionId
        {
            set { _curFhasionId = value; }
        }

        public void OnShare()
        {
            reqShared req = new reqShared();
            req.index = _curFhasionId;
            DOAService.Instance.CallRemote<reqShared>(Command.SHARE_CARD_REQUEST, req,
                Command.SHARE_CARD_RESPONSE, delegate(byte[] msg)
                {
                    retShared s = ProtobufHelper.DeSerialize<retShared>(msg);
                    // Only a zero return code opens the reward panel. Any other code ends the
                    // callback silently.
                    if (s.ret_code == 0)
                    {
                        List<ItemData> list = new List<ItemData>();
                        CommonObj common = StaticData.GetData<CommonObj>(1);
                        // The first two entries of the config's share_award array are passed to
                        // ItemData to build the single reward shown.
                        ItemData item = new ItemData(common.share_award[0], common.share_award[1]);
                        list.Add(item);
                        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                        model.itemList = list;
                        model.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoodsShare,model);
                    }
                });
        }
    }
}
