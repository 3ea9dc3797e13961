/*
 * List cell for one server in a SuperList. SetData casts the item to MsgPb.Server, resets all
 * icons, then shows the zone number and name and a status icon chosen from status bit flags. It
 * then shows either the player's earlier character on that server or a new or recommended badge.
 * Earlier characters come from GameLoginManager.OldServer as '%'-separated strings, and a match
 * switches to the second background. A null item is logged and rejected before base.SetData.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using game.modules.gameLogin;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.server
{
    public class ServerCell : SuperListCell
    {
        [UIChildAttribute("Image_right_state")]
        private GameObject Image_right_state;
        [UIChildAttribute("Text_right_num")]
        private Text Text_right_num;
        [UIChildAttribute("Text_right_name")]
        private Text Text_right_name;
        [UIChildAttribute("Image_right_list_2")]
        private GameObject Image_right_bg2;

        [UIChildAttribute("Image_right_icon")]
        private GameObject Image_right_icon;
        [UIChildAttribute("Image_right_head")]
        private GameObject Image_right_head;
        [UIChildAttribute("Text_right_lv")]
        private Text Text_right_lv;
        [UIChildAttribute("Image_right_list")]
        private GameObject Image_right_bg1;

        [UIChildAttribute("Image_icon_new")]
        private GameObject Image_icon_new;
        [UIChildAttribute("Image_icon_tj")]
        private GameObject Image_icon_tj;


        /// <summary>
        /// Null when the last data passed in was not a Server.
        /// </summary>
        public MsgPb.Server ServerData;

        void Awake()
        {
            this.InitAllChildren();
        }
        public override bool SetData(object _data)
        {
            ServerData = (_data as MsgPb.Server);
            // Reset first so nothing from a previous item stays visible, including when the item
            // is rejected below.
            Image_right_bg1.SetActive(true);
            Image_right_bg2.SetActive(false);
            Image_right_icon.SetActive(false);
            Image_icon_new.SetActive(false);
            Image_icon_tj.SetActive(false);

            if (ServerData == null)
            {
            
                SuperDebug.LogSuperError("发送过来的服务器列表有空的");
                return false;
            }

            Text_right_num.text = ServerData.gamezone.ToString();
            Text_right_name.text = GlobalData.GetServerName(ServerData.gamezone);
            int type = ServerData.status;
            string ImageName = "server_icon_bm";

            // Status 0 picks wh. Otherwise bit 2 wins over bit 1, so status 3 gives bm and status
            // 1 gives kx, and a nonzero status with neither bit keeps the default bm.
            if (type == 0)
            {
                ImageName = "server_icon_wh";
            }
            else if ((type & 2) > 0)
            {
                ImageName = "server_icon_bm";
            }
            else if ((type & 1) > 0)
            {
                ImageName = "server_icon_kx";
            }
            TextureUtil.SetImageWithPng(Image_right_state,
                ImageName, GameUIPath.Main);

            bool isHaveOld = false;
            Image_right_icon.SetActive(false);
            foreach (var item in GameLoginManager.Instance.OldServer)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    // Entries have the form zone%level%headId. For example, "12%35%4" matches zone
                    // 12 and shows level 35 with head 4's icon. A non-numeric part makes int.Parse
                    // throw.
                    string[] strs = item.Split(new char[] { '%' });
                    if (int.Parse(strs[0]) == ServerData.gamezone)
                    {
                        isHaveOld = true;
                        Image_right_icon.SetActive(true);
                        Text_right_lv.text = strs[1];
                        TextureUtil.SetImageWithPng(Image_right_head,
                     StaticData.GetData<UserHeadObj>(int.Parse(strs[2])).user_head_icon, GameUIPath.GoodsIcon);
                        break;
                    }
                }
            }
            // Badges show only for servers without an earlier character, and bit 4 (new) takes
            // precedence over bit 8.
            if (!isHaveOld)
            {
                if ((type & 4) > 0)
                {
                    Image_icon_new.SetActive(true);
                }
                else if ((type & 8) > 0)
                {
                    Image_icon_tj.SetActive(true);
                }
            }
            // The first background is shown when there is no earlier character and the second when
            // there is one.
            Image_right_bg1.SetActive(!isHaveOld);
            Image_right_bg2.SetActive(isHaveOld);
            return base.SetData((object)_data);
        }
    }
    /// <summary>
    /// A group of servers tagged with a page index.
    /// </summary>
    public class PageData
    {
        public int index;
        public List<MsgPb.Server> ServerList;
    }
}
