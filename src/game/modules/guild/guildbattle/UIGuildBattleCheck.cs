/*
 * Lists the members of the player's own guild. Open requests page 0 of the member list for
 * GuildManager's current guild id. Each returned item is wrapped in a GuildMBRData, and the whole
 * list goes to the SuperList, whose cells render each entry. The close button leaves through Back.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using System.Collections.Generic;
using UnityEngine;
using game.common.ui.events;

namespace game.modules.guild.guildbattle
{
    public class UIGuildBattleCheck : ViewBase
    {
        [UIChild("Btn_close")]
        private GameObject m_btnClose;

        [UIChild("single_model")]
        private GameObject m_singleModel;

        [UIChild("Image_list_fanwei")]
        private SuperList m_superList;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }

        private void Start()
        {
            // Start runs after Awake, so the field bound by InitAllChildren is already set when
            // this object is hidden.
            m_singleModel.SetActive(false);
        }
        #region 按钮事件

        private void OnBtnCloseClicked(GameObject obj)
        {
            this.Back();
        }

        #endregion

        #region 父类方法重写

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            MsgPb.ReqConsortiaMemberList reqMsgData = new MsgPb.ReqConsortiaMemberList();
            reqMsgData.id = GuildManager.Instance.ID;
            reqMsgData.page_nr = 0;
            // Only page_nr 0 is requested. On a nonzero retcode the callback returns after
            // logging, and the list keeps whatever it showed before.
            GuildManager.Instance.ReqGuildMemberList(reqMsgData,retCallback =>
            {
                GuildDebug.LogServiceNomal("服务器返回翻页结果： retcode" + retCallback.retcode);
                if( retCallback.retcode != 0 )
                {
                    return;
                }

                List<GuildMBRData> showData = new List<GuildMBRData>();
                for(int i = 0; i < retCallback.items.Count; i++)
                {
                    var data = new GuildMBRData(retCallback.items[i]);
                    showData.Add(data);
                }

                m_superList.SetData(showData);
            } );


        }

        #endregion

    }
}
