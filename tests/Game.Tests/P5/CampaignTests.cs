using System;
using game.common;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using MsgPb;
using Xunit;

namespace Game.Tests.P5
{
    /// <summary>
    /// Campaign and team talent as the login joins them: UserManager.SetData hands the user's
    /// chapters and levels (MainUserData.chapinfos, missinfos) to CampaignDataManager.Setdata and the
    /// team talents (tlist) to TrainManager.SetData; the chapter, level and talent tables are config rows.
    /// </summary>
    [Collection("Engine")]
    public class CampaignTests
    {
        const string Chapters =
            "ID,chapter_type,chapter_levels,next_chapter_id,chapter_condition,chapter_star_level,challenge_letter_get_id,challenge_letter_complete_id\n" +
            "1,1,101;102,2,2%1,3;6;9,101,102\n" +
            "2,1,201;202,0,2%5,3;6;9,0,0\n";

        const string Levels =
            "ID,chapter_id,level_type,level_condition,level_reward,level_spec_reward\n" +
            "101,1,1,0,,\n" +
            "102,1,1,1%101,,\n" +
            "201,2,1,1%102,,\n" +
            "202,2,1,1%201,,\n";

        const string Talents =
            "ID,coin_expend\n" +
            "7,10;20;30;40\n" +
            "8,1;2;3;4\n";

        static MainUserData User(int level)
        {
            ulong now = (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            var user = new MainUserData
            {
                charid = 1, charname = "player", level = level, icon = 1, msec = now, createtime = (int)(now / 1000),
                open_server_sec = now / 1000, demo_battle = true,
                packinfo = new Package(), heroinfos = new HerosMsg(), chapinfos = new chaptlist(), missinfos = new missionlist(),
                tlist = new Talist(), fate_develop = new FateDevelopMsg(), func_unlock_info = new FuncUnlockInfo(),
                stonepack = new PackStone(), room_base_info = new roomBaseInfo(),
            };
            return user;
        }

        /// <summary>The user's data as it arrives (serialized and read back), handed on as UserManager.SetData does.</summary>
        static void Login(MainUserData user)
        {
            MainUserData info = ProtobufHelper.DeSerialize<MainUserData>(ProtobufHelper.Serialize(user));
            CampaignDataManager.Instance.Setdata(info.chapinfos, info.missinfos);
            TrainManager.Instance.SetData(info.tlist);
        }

        [Fact]
        public void FinishedChapterOpensTheNextAndAnUnclaimedStarTierMarksItsChest()
        {
            using (new P5Config("custome_chapter", Chapters, "custome_level", Levels))
            {
                MainUserData user = User(10);
                user.chapinfos.cplist.Add(new retChapter { chapterid = 1, star_num = 5, award_flag = 0 });
                user.missinfos.misslist.Add(new retMiss { missid = 101, star_num = 3 });
                user.missinfos.misslist.Add(new retMiss { missid = 102, star_num = 2 });
                Login(user);

                CampaignDataManager campaign = CampaignDataManager.Instance;
                Assert.True(campaign.NormalChapterIsFinish(1));
                Assert.Equal(2, campaign.GetCurChpaterInfo(ChapterDiffType.NormalDiff).chapterid);
                Assert.False(campaign.NormalChapterIsFinish(2));
                Assert.True(campaign.LevelIsPass(102));
                Assert.Equal(2, campaign.GetLevelInfoById(102).star_num);
                // 5 stars reach the first tier (3), whose bit is 0: a chest to open.
                Assert.True(campaign.GetChapterAllBoxOpen(1));
                Assert.True(campaign.ChapterBoxStatusDic[1]);
                // The letter's complete level is passed: its award waits (state 2).
                Assert.Equal(2, campaign.GetChallengeLetterState(1));
            }
        }

        [Fact]
        public void OpenLevelWithoutStarsIsNotPassedAndClaimedTiersLeaveNoChest()
        {
            using (new P5Config("custome_chapter", Chapters, "custome_level", Levels))
            {
                MainUserData user = User(3);
                user.chapinfos.cplist.Add(new retChapter { chapterid = 1, star_num = 5, award_flag = 1 });
                user.missinfos.misslist.Add(new retMiss { missid = 101, star_num = 3 });
                user.missinfos.misslist.Add(new retMiss { missid = 102, star_num = 0 });
                Login(user);

                CampaignDataManager campaign = CampaignDataManager.Instance;
                Assert.True(campaign.LevelIsOpen(102));
                Assert.False(campaign.LevelIsPass(102));
                Assert.False(campaign.LevelIsOpen(201));
                // Tier 1 claimed (bit 0 set), tier 2 needs 6 stars: nothing to open.
                Assert.False(campaign.GetChapterAllBoxOpen(1));
                Assert.False(campaign.ChapterBoxStatusDic[1]);
                // Only the letter's get level is passed: the letter is open, its award not yet won.
                Assert.Equal(1, campaign.GetChallengeLetterState(1));
            }
        }

        [Fact]
        public void TeamTalentLevelsAndTheGoldSpentOnThemComeFromTheUsersTalents()
        {
            using (new P5Config("team_talent_develop", Talents))
            {
                MainUserData user = User(10);
                user.tlist.list.Add(new Assets.Scripts.lib.superFunction.Tal { tlid = 7, lv = 4 });
                user.tlist.list.Add(new Assets.Scripts.lib.superFunction.Tal { tlid = 8, lv = 10 });
                Login(user);

                TrainManager train = TrainManager.Instance;
                Assert.Equal(4, train.GetLvByTal(7));
                Assert.Equal(10, train.GetLvByTal(8));
                Assert.Equal(0, train.GetLvByTal(9));
                // Levels 1-3 cost the first price, 4-6 the second, 7-9 the third, above that the fourth.
                Assert.Equal(3 * 10 + 20 + 3 * 1 + 3 * 2 + 3 * 3 + 4, train.GetExpendGold());
            }
        }
    }
}
