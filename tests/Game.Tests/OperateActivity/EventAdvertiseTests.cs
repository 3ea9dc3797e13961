using System.Linq;
using game.common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Event advertisement: the main screen's banner shows the advertisements of system_advertisement
    /// whose rule holds (row 1: rule 1, while activity 15 is open) before its link banner, and refreshes them when an
    /// activity opens or closes; a tap on an advertisement opens UIEvent7DaysAdvertiseView with its picture.
    /// </summary>
    [Collection("Game")]
    public class EventAdvertiseTests
    {
        static void Activity15(int ntfType)
        {
            GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY,
                "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": " + ntfType + ", \"activity_id\": 15 } }");
        }

        /// <summary>The banner image shown (at the banner's mask), as a person sees it.</summary>
        static bool ShowsBanner(string name)
        {
            GameObject image = Player.Host.FindActive(name);
            GameObject mask = Player.Host.FindActive("Image_banner_mask");
            return image != null && mask != null && Mathf.Abs(mask.transform.InverseTransformPoint(image.transform.position).x) < 1f;
        }

        [Fact]
        public void AnOpenedActivitysBannerOpensItsAdvertisement()
        {
            GameSession.Open();
            try
            {
                Assert.DoesNotContain("banner_worlddrop", UIEvent7DaysAdvertiseMananger.Instance.GetBannerImageList());
                Activity15(1);
                Assert.True(GameSession.RunUntil(() => UIEvent7DaysAdvertiseMananger.Instance.GetBannerImageList().Contains("banner_worlddrop")),
                    "the opened activity's advertisement was not listed");
                // The banner turns every few seconds: tap it while it shows the advertisement.
                Assert.True(GameSession.RunUntil(() => ShowsBanner("banner_worlddrop") && Player.Host.Click("btn_banner")), "the advertisement was not shown");
                UIEvent7DaysAdvertiseView view = GameSession.Shown<UIEvent7DaysAdvertiseView>();
                Assert.NotNull(view);
                Image picture = view.GetComponentsInChildren<Image>(true).First(i => i.name == "Image_banner");
                Assert.True(GameSession.RunUntil(() => picture.sprite != null && picture.sprite.name.Contains("banner_worlddrop")), "the advertisement's picture was not shown");
            }
            finally
            {
                Activity15(2);
                GameSession.RunUntil(() => !UIEvent7DaysAdvertiseMananger.Instance.GetBannerImageList().Contains("banner_worlddrop"));
            }
        }
    }
}
