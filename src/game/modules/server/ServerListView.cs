/*
 * A server selection panel with two views: one shows previously chosen and recommended servers,
 * the other shows a page of ten servers. Open splits the model's server list into page tabs,
 * rebuilds the previous-server list from GameLoginManager's OldServer entries and the recommended
 * list from status bits, then shows the first view. Clicking a tab switches views through
 * ShowPage. Clicking a server shows a tip if its status is 0; otherwise it passes the server's
 * gamezone to the model's callback and closes the panel.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.gameLogin;
using UnityEngine;
using UnityEngine.UI;


namespace game.modules.server
{
    public class ServerListView: ViewBase
    {
        /// <summary>
        /// Servers per page; ServerTabCell uses 10 in its range labels, so both must change
        /// together.
        /// </summary>
        public const int PAGE_NUM = 10;
        [UIChild("Panel_right1")]
        private GameObject Panel_right1;
        [UIChild("Panel_right2")]
        private GameObject Panel_right2;
        [UIChild("Panel_ser_my")]
        private GameObject Panel_ser_my;
        [UIChild("Panle_list_all")]
        private SuperList Panle_list_all;
        [UIChild("Panel_list_scdl")]
        private SuperList Panel_list_scdl;
        [UIChild("Panel_list_tjfwq")]
        private SuperList Panel_list_tjfwq;
        [UIChild("Panel_ser_list")]
        private SuperList Panel_ser_list;

        private ServerTabCell _myTab;
        private List<MsgPb.Server> _serverList;
        private List<PageData> _pages;
        private int _curPage;
        private List<MsgPb.Server> _myServers;
        private List<MsgPb.Server> _recommendServers;
        private List<MsgPb.Server> _curServers;

        private ServerListViewModel _serverListViewModel;

        private void Awake()
        {
            this.InitAllChildren();

            // The fixed tab for the previous-server view is created here and parented under
            // Panel_ser_my, separate from the paged tab list.
            var go = GameObjectFactory.Instance.GetGameObject(
                "Assets/Prefabs/GUI/UIServerTabPrefabNew.prefab", null, true, true);
            go.transform.SetParent(Panel_ser_my.transform, false);
            _myTab = go.GetComponent<ServerTabCell>();
        }

        private void OnCloseClick(GameObject gameObject)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.selectServer);
        }
        override public void Open(PanelModelBase model)
        {
            base.Open(model);
            _serverListViewModel = model as ServerListViewModel;
            _serverList = _serverListViewModel.ServerList;
            // Index -1 marks this as the previous-server tab, and both ServerTabCell and ShowPage
            // treat a negative page that way.
            _myTab.index = -1;
            PageData data = new PageData();
            data.index = -1;
            data.ServerList = _serverList;
            _myTab.SetData(data);
            // The page count rounds up: 25 servers give 2 + 1 = 3 pages, 20 give exactly 2, and an
            // empty list gives none.
            int pageNum = (int)(_serverList.Count / PAGE_NUM) + (_serverList.Count % PAGE_NUM > 0 ? 1 : 0);
            _pages = new List<PageData>();
            for (int i = 0; i < pageNum; i++)
            {
                PageData PageData = new PageData();
                PageData.index = i;
                PageData.ServerList = _serverList;
                _pages.Add(PageData);
            }
            Panel_ser_list.SetData(_pages);

            //取曾经选择的服
            _myServers = new List<MsgPb.Server>();
            foreach (var gameSever in GameLoginManager.Instance.OldServer)
            {
                if (!string.IsNullOrEmpty(gameSever))
                {
                    // Only the first '%'-separated field is parsed as a gamezone. A stored zone
                    // that is missing from the current list is skipped, and a non-numeric first
                    // field makes int.Parse throw.
                    var packet = gameSever.Split('%');
                    var s =  _serverList.Find(x=> x.gamezone == int.Parse(packet[0]));;
                    if (s != null)
                    {
                        _myServers.Add(s);
                    }
                }
            }

            _recommendServers = new List<MsgPb.Server>();
            for (int i = 0, len = _serverList.Count; i < len; i++)
            {
                // The first pass takes servers with bit 4 set. The second adds servers with bit 8
                // set that are not already present, so no server appears twice.
                if ((_serverList[i].status & 4) > 0)
                {
                    _recommendServers.Add(_serverList[i]);
                }
            }
            var emptyRecommend = _recommendServers.Count == 0;
            for (int i = 0, len = _serverList.Count; i < len; i++)
            {
                if ((_serverList[i].status & 8) > 0 && _recommendServers.IndexOf(_serverList[i]) == -1)
                {
                    _recommendServers.Add(_serverList[i]);
                }
            }
            // When the first pass found nothing and the second found more than one server, the
            // last one is moved to the front, e.g. [A, B, C] becomes [C, A, B].
            if (emptyRecommend && _recommendServers.Count > 1)
            {
                //推荐服务器为空时，需要本来在新服务器里的移到首位
                MsgPb.Server last = _recommendServers[_recommendServers.Count - 1];
                _recommendServers.Remove(last);
                _recommendServers.Insert(0, last);
            }
            // If neither bit matched, the last server in the list with a nonzero status is used;
            // if every status is 0, the list stays empty.
            if (_recommendServers.Count == 0) //只有一个维护状态的服务器时推荐服务器则为空
            {
                for (int k = _serverList.Count - 1; k >= 0; k--)
                {
                    if (_serverList[k].status != 0)
                    {
                        _recommendServers.Add(_serverList[k]);
                        break;
                    }
                }

            }

            // A reused buffer for the paged view, cleared on every page switch.
            _curServers = new List<MsgPb.Server>();

            ShowPage(-1);
        }

        private void CellClick(SuperListCell _cell)
        {
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);//通用确定按钮
            if (_cell is ServerCell)
            {
                // A status of 0 blocks selection and shows a localized tip instead.
                if ((_cell as ServerCell).ServerData.status == 0)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_login_01");
                }
                else
                {
                    _serverListViewModel.callBack((_cell as ServerCell).ServerData.gamezone);
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.selectServer);
                }
            }
            else if (_cell is ServerTabCell)
            {
                ShowPage(_cell.index);
            }
        }

        private void ShowPage(int page)
        {
            _curPage = page;
            if (_curPage < 0)
            {
                Panel_right1.SetActive(true);
                Panel_right2.SetActive(false);
                // Passing -1 clears any highlighted page tab while the previous-server tab is
                // selected.
                Panel_ser_list.SetSelectedIndex(-1);
                _myTab.SetSelected(true);
                Panel_list_scdl.SetData(_myServers);
                Panel_list_tjfwq.SetData(_recommendServers);
            }
            else
            {
                Panel_right1.SetActive(false);
                Panel_right2.SetActive(true);
                _myTab.SetSelected(false);
                _curServers.Clear();
                for (var i = 0; i < ServerListView.PAGE_NUM; i++)
                {
                    // Page p covers indexes p*10 through p*10+9, cut off at the end of the list,
                    // e.g. page 2 of 25 servers shows indexes 20 to 24.
                    var index = _curPage * ServerListView.PAGE_NUM + i;
                    if (index < _serverList.Count)
                    {
                        _curServers.Add(_serverList[index]);
                    }
                }
                Panle_list_all.SetData(_curServers);
            }
        }
    }
    public class ServerListViewModel:PanelModelBase
    {
        public List<MsgPb.Server> ServerList;
        /// <summary>
        /// Receives the gamezone of the chosen server.
        /// </summary>
        public System.Action<int> callBack;
    }
}
