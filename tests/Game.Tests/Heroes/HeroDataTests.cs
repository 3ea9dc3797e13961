using System.Linq;
using game.modules.equip;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// The hero roster as the login joins it: UserManager.SetData hands MainUserData.heroinfos to HeroDataManager and
    /// EquipManager (each hero with its six pieces of equipment); the hero list (SortHeroOrDebrisList) orders by
    /// aptitude colour, then star, then level: the two-star hero 1002 before the one-star hero 1001.
    /// </summary>
    [Collection("Game")]
    public class HeroDataTests
    {
        [Fact]
        public void LoginHeroesCarryTheirEquipmentAndListHighestStarFirst()
        {
            GameSession.Open();
            Assert.Equal(new[] { 1002, 1001 }, HeroDataManager.Instance.SortHeroOrDebrisList().Select(h => h.ID).ToArray());
            Assert.Equal(new[] { EEquipType.Weapon, EEquipType.Clouthes, EEquipType.Shoe, EEquipType.Medal, EEquipType.Manual, EEquipType.Exclusive },
                EquipManager.Instance.HeroEquips[1001].Select(e => e.Type).ToArray());
        }
    }
}
