using System;
using System.Linq;
using game.modules.bag;
using Game.Tests.P9;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using MsgPb;
using game.common;
using UnityEngine;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Bag (part P10): the bag that the user's data carries at login (UserManager.SetData, as the login does) is
    /// listed by the bag panel (OpenPanel(bagView), as WrapView(JBag) opens it) on its first tab, the page padded
    /// with empty slots and the first item selected.
    /// </summary>
    [Collection("Engine")]
    public class BagTests
    {
        [Fact]
        public void BagPanelListsTheItemsOfTheBag()
        {
            string user = System.IO.File.ReadAllText(System.IO.Path.Combine(GameServer.Server.DefaultDataDir, "replies", "RET_USERINFO.json"))
                .Replace("\"packinfo\": {}", "\"packinfo\": { \"packtype\": 1, \"items\": [ { \"uid\": 11, \"itemid\": 3, \"num\": 5 }, " +
                    "{ \"uid\": 12, \"itemid\": 4020201, \"num\": 3 } ] }");
            P9Game.Run(new[] { "RET_USERINFO", user }, server =>
            {
                // The login's last steps: the zone picked from the server list, then the user's data, taken by UserManager.
                UserManager.Instance.CurServer = new Server { gamezone = 1 };
                bool taken = false;
                DOAService.Instance.CallRemote(Command.REQLOINUSER, new ReqLoinUser(), Command.RET_USERINFO,
                    msg => { UserManager.Instance.SetData(msg, () => { }); taken = true; });
                Assert.True(P9Game.RunUntil(() => taken), "the user's data was not taken");
                Assert.Equal(2, BagManager.Instance.GetItemListByBagType(1).Count);

                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.bagView);
                UIBagView view = null;
                Assert.True(P9Game.RunUntil(() => (view = P9Game.Active<UIBagView>()) != null), "the bag did not open");
                // The bag's first tab ("all"), which the prefab holds, clicked as the player does.
                TabController tabs = view.GetComponentInChildren<TabController>(true);
                GameObject tab = new GameObject("tab_all", typeof(RectTransform));
                tab.transform.SetParent(tabs.transform, false);
                tabs.AddChild(tab.AddComponent<TabButton>(), 0);
                tab.GetComponent<game.modules.share.PointerClickComponent>().OnPointerClick(null);
                EngineHost.RunFrame();

                // The items first, then the empty slots that pad the page; the first item selected.
                UIBagItemContainer[] cells = view.GetComponentsInChildren<UIBagItemContainer>(false);
                Assert.Equal(20, cells.Length);
                int[] shown = cells.Select(c => ((UIBagItemData)c.GetContainedObject()).ItemData)
                    .TakeWhile(d => d != null).Select(d => d.itemObj.ID).OrderBy(id => id).ToArray();
                Assert.Equal(new[] { 3, 4020201 }, shown);
                Assert.True(cells[0].selected);
            }, "Assets/Prefabs/GUI/UIKnapsackPrefabNew.prefab");
        }
    }
}
