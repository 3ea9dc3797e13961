/*
 * Opens the gene and bond tabs of the cultivation screen through
 * HeroCultivateTests.OpenCultivation and checks the texts and rows each tab builds. The unlock
 * test finds each gene button by its panel first and then btn_gene, because both gene panels hold
 * a child of that name. Requests are counted before taps, so only sends caused by the test are
 * judged.
 */
using System.Linq;
using Assets.Scripts.lib.publicTools;
using game.common;
using game.modules.hero;
using jalvonia.game.common.manager;
using UnityEngine;
using Xunit;

namespace Game.Tests.Heroes
{
    /// <summary>
    /// Gene fusion and fate bonds, the cultivation screen's gene and bond tabs. Hero 1001 carries the genes
    /// 11 (main, no condition, not yet unlocked) and 12 (player level 10) and six bonds (10011-10016), among them
    /// 10011 (with hero 1002, owned, and 10091000) and 10012 (with 10281000); the server reports 10011's target 1002 met.
    /// </summary>
    [Collection("Game")]
    public class HeroGeneFateTests
    {
        static HeroGeneSubView OpenGenes()
        {
            HeroCultivateTests.OpenCultivation();
            GameSession.Click("Panel_grade_zh");
            HeroGeneSubView genes = GameSession.Shown<HeroGeneSubView>();
            Assert.NotNull(genes);
            return genes;
        }

        [Fact]
        public void GeneTabShowsTheHerosGenesAndTheGenePointsAgainstTheLevelsLimit()
        {
            string[] texts = GameSession.Texts(OpenGenes());
            Assert.Contains("Strength", texts);
            Assert.Contains("Swiftness", texts);
            // 0/50 is the gene point count shown over its limit.
            Assert.Contains("0/50", texts);
        }

        [Fact]
        public void BondTabListsEachBondWithItsTargetsMetOrNot()
        {
            HeroCultivateTests.OpenCultivation();
            GameSession.Click("Panel_grade_yf");
            HeroFateSubView bonds = GameSession.Shown<HeroFateSubView>();
            Assert.NotNull(bonds);
            // Bond rows appear after the tab opens, so six rows, one per bond 10011 to 10016, are
            // awaited.
            Assert.True(GameSession.RunUntil(() => bonds.GetComponentsInChildren<HeroFateItem>(false).Length == 6), "no row for each bond");
            string[] texts = GameSession.Texts(bonds);
            // Grey (#808080FF) marks a bond or target not met, and gold (#FFC000FF) marks the met
            // target Hero Two. The starts-with check leaves the rest of the target list free.
            Assert.Contains("<color=\"#808080FF\">Old Friends</color>", texts);
            Assert.Contains("<color=\"#808080FF\">Rivals</color>", texts);
            Assert.Contains(texts, t => t.StartsWith("<color=\"#FFC000FF\">Hero Two</color>、<color=\"#808080FF\">"));
        }

        [Fact]
        public void AGeneLockedByLevelSendsNothingAndARefusedUnlockKeepsTheGeneLocked()
        {
            HeroGeneSubView genes = OpenGenes();
            GameObject levelLocked = PublicTools.FindChild(PublicTools.FindChild(genes.gameObject, "Panel_main_gene2"), "btn_gene");
            // Counted before the tap. The wait of 30 below gives a late send time to appear before
            // the check that none was made.
            int sent = GameSession.Server.Requests.Length;
            GameSession.Click(levelLocked);
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_gene_unlock3", "10")), "no alert of the player level the gene needs");
            Player.Host.Wait(30);
            Assert.DoesNotContain(Command.REQ_UNLOCK_MAINGENE, GameSession.Server.Requests.Skip(sent));

            // The refusal is set before tapping the unconditioned main gene 11, whose tap does
            // send REQ_UNLOCK_MAINGENE.
            GameSession.Reply("RET_UNLOCK_MAINGENE", "{ \"type\": \"MsgPb.retMainGeneLock\", \"fields\": { \"retcode\": 1 } }");
            GameObject main = PublicTools.FindChild(genes.gameObject, "Panel_main_gene1");
            GameSession.Click(PublicTools.FindChild(main, "btn_gene"));
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_UNLOCK_MAINGENE)), "no unlock was sent");
            Assert.True(GameSession.Alerted("Conditions not met"), "no alert that the unlock was refused");
            // After the refusal, gene 11 is still absent from the hero's unlocked main genes and
            // its grey button stays shown.
            Assert.DoesNotContain(11, HeroDataManager.Instance.getHeroDataByConfigId(1001).heroInfoAll.gene.main_genelist);
            Assert.True(PublicTools.FindChild(main, "btn_gene_grey").activeSelf);
        }
    }
}
