using game.common.config;
using game.modules.webView;
using UnityEngine;
using Xunit;

namespace Game.Tests.Platform
{
    /// <summary>
    /// In-game web view: the main screen's banner (its link banner, outside review) opens UIWebView on the ad URL
    /// that local.xml gives (adBannerUrl), over the UniWebView stand-in.
    /// </summary>
    [Collection("Game")]
    public class WebViewTests
    {
        [Fact]
        public void BannerOpensTheWebViewOnTheAdUrl()
        {
            GameSession.Open();
            Assert.Equal("http://patch.example/ad/banner.html", ConfigurationData.Instance.adBannerUrl);

            GameSession.Click("btn_banner");
            UIWebView view = GameSession.Shown<UIWebView>();
            Assert.NotNull(view);
            UniWebView web = null;
            Assert.True(GameSession.RunUntil(() => (web = GameSession.Active<UniWebView>()) != null));
            Assert.Equal(ConfigurationData.Instance.adBannerUrl, web.url);
        }
    }
}
