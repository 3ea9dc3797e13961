using game.common.config;
using game.modules.vip;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using Xunit;

namespace Game.Tests.Platform
{
    /// <summary>
    /// The recharge page's web-pay entry (the payments bridge): shown only behind the ThirdPayIsOpen switch,
    /// read as the page is made; a tap opens ThirdPayUrl in the browser (Application.OpenURL).
    /// </summary>
    [Collection("Game")]
    public class WebPayTests
    {
        [Fact]
        public void WebPayEntryShowsOnlyWhenOpenAndOpensThirdPayUrl()
        {
            GameSession.Open();
            ConfigurationData.Instance.ThirdPayUrl = "https://pay.example/pay";
            try
            {
                ConfigurationData.Instance.ThirdPayIsOpen = true;
                DropMadePage();
                GameSession.ClickUpRight("btn_cz_212100");
                UIChargeVipView view = GameSession.Shown<UIChargeVipView>();
                Assert.True(view.transform.Find("Panel_wymd").gameObject.activeSelf);
                EngineHost.OpenedUrls.Clear();
                GameSession.Click("Image_webpay");
                Assert.Equal(new[] { "https://pay.example/pay" }, EngineHost.OpenedUrls);

                GameSession.ToMainScreen();
                ConfigurationData.Instance.ThirdPayIsOpen = false;
                DropMadePage();
                GameSession.ClickUpRight("btn_cz_212100");
                Assert.NotNull(GameSession.Shown<UIChargeVipView>());
                Assert.Null(Player.Host.FindActive("Image_webpay"));
            }
            finally
            {
                ConfigurationData.Instance.ThirdPayIsOpen = false;
                ConfigurationData.Instance.ThirdPayUrl = null;
                GameSession.ToMainScreen();
                DropMadePage();
            }
        }

        // The page reads the switch once, as it is made; the panel manager keeps a made page for the next open.
        static void DropMadePage()
        {
            GameObject page;
            if (!DOAUIPanelManager.Instance.CachePrefabs.TryGetValue(ModuleVoAssemble.vip, out page)) return;
            DOAUIPanelManager.Instance.CachePrefabs.Remove(ModuleVoAssemble.vip);
            Object.Destroy(page);
        }
    }
}
