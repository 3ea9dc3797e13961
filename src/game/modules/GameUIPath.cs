/*
 * Names resource folders as GameUIPath objects: each static property builds a new instance on
 * every read, most through a GamePathConst helper for big images, icons or UI textures, and a few
 * from literal paths. AtlasPaths captures a set of UI texture folders once, at type
 * initialization, and CheckOutTextureIsNotDispose reports whether a given folder string is among
 * them. Since every property read allocates a fresh object, compare instances through
 * m_modulePath, never by reference.
 */
namespace game.modules
{
    public class GameUIPath : IGameUIPath 
    {
        /// <summary>
        /// Filled by reading each listed property once during static initialization, so it keeps
        /// the strings GamePathConst returned at that moment. It lists 28 UI texture folders;
        /// Board, Rebirth, Info, Task, WorldBoss and all big image and icon folders are absent. The
        /// array reference is readonly, but its slots and each element's m_modulePath can still be
        /// reassigned, which changes what CheckOutTextureIsNotDispose reports.
        /// </summary>
        public static readonly GameUIPath[] AtlasPaths = new GameUIPath[]{Activity,
            Arena,
            AVG,
            Battle,
            Beach,
            Button,
            Card,
						Chat,
            Common,
						Daily,
						DWA,
						Equip,
						Gene,
						Guide,
						Guild,
						Level,
						Loading,
						Main,
            Martial,
            Reputation,
            Shop,
						Skill,
						Team,
            Clone,
            Trial,
            Album,
            Game2048,
            Knapsack,
        };

        /// <summary>
        /// Private, so only this class's own properties create instances; the path is stored as
        /// given, with no check or normalization.
        /// </summary>
        private GameUIPath(string path)
        {
            this.m_modulePath = path;
        }

        /// <summary>
        /// The public setter lets any holder change an instance's path, including the shared
        /// elements of AtlasPaths.
        /// </summary>
        public string m_modulePath
        { get; set; }

        /// <summary>
        /// 判断传进来的GamePath是否是需要不需要释放的资源
        /// </summary>
        /// <param name="curGameUiPath"></param>
        /// <returns></returns>
        public static bool CheckOutTextureIsNotDispose(string curGameUiPath)
        {
            // Linear scan comparing with string.Equals, which is ordinal and case-sensitive, so a
            // path differing only in letter case or a trailing slash does not match. A null
            // argument makes Equals return false for every entry.
            for(int i = 0; i < AtlasPaths.Length; i++)
            {
                if (AtlasPaths[i].m_modulePath.Equals(curGameUiPath))//判断传过来的路径是否跟当前查找到的路径相同
                {
                    // The first match ends the scan, so a duplicate entry would not change the
                    // result.
                    return true;
                }
            }
            // Reached when no listed path equals the argument, for instance when it is null.
            return false;
        }

        public static GameUIPath Banner
        {
            get
            {
                // Each read calls GamePathConst again and allocates a new object, so callers in
                // loops can keep the result instead of re-reading the property.
                return new GameUIPath(GamePathConst.GetBigImageFullPath("Banner"));
            }
        }

        public static GameUIPath CardHero
        {
            get
            {
                return new GameUIPath(GamePathConst.GetBigImageFullPath("CardHero"));
            }
        }

        public static GameUIPath SkillName
        {
            get
            {
                return new GameUIPath(GamePathConst.GetBigImageFullPath("SkillName"));
            }
        }

        public static GameUIPath ChapterMap
        {
            get
            {
                return new GameUIPath(GamePathConst.GetBigImageFullPath("ChapterMap"));
            }
        }

        public static GameUIPath LevelMap
        {
            get
            {
                return new GameUIPath(GamePathConst.GetBigImageFullPath("LevelMap"));
            }
        }


        public static GameUIPath LoadBg
        {
            get
            {
                return new GameUIPath(GamePathConst.GetBigImageFullPath("LoadBg"));
            }
        }

        /// <summary>
        /// 技能提示
        /// </summary>
        public static GameUIPath buffHint
        {
            get
            {
                // A literal path with a trailing slash rather than a GamePathConst result, so
                // changes to the helpers' base paths do not move this folder.
                return new GameUIPath("Assets/UIResource/buffHint/");
            }
        }

        /// <summary>
        /// 游戏开始缓存图片
        /// </summary>
        public static GameUIPath CacheBg
        {
            get
            {
                // Same literal form as buffHint, independent of GamePathConst.
                return new GameUIPath("Assets/UIResource/CacheBg/");
            }
        }

        #region Icon

        /// <summary>
        /// 头像框资源
        /// </summary>
        public static GameUIPath AvtoarIcon
        {
            get
            {
                // Icon folders come from GamePathConst.GetIconFullPath with the folder name
                // exactly as spelled here, e.g. "AvtoarIcon".
                return new GameUIPath(GamePathConst.GetIconFullPath("AvtoarIcon"));
            }
        }

        /// <summary>
        /// 段位
        /// </summary>
        public static GameUIPath DuanIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("DuanIcon"));
            }
        }

        /// <summary>
        /// 游戏
        /// </summary>
        public static GameUIPath GameIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("GameIcon"));
            }
        }

        /// <summary>
        /// 物品路径
        /// </summary>
        public static GameUIPath GoodsIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("GoodsIcon"));
            }
        }

        /// <summary>
        /// 新手任务icon
        /// </summary>
        public static GameUIPath NoobTaskIcon
        {
            get
            {
                // Though placed in the Icon region, this uses GetBigImageFullPath with "NoobTask",
                // so it resolves under the big image root, not the icon root.
                return new GameUIPath(GamePathConst.GetBigImageFullPath("NoobTask"));
            }
        }
        /// <summary>
        /// 英雄头像
        /// </summary>
        public static GameUIPath HeroHeadIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("HeroHeadIcon"));
            }
        }
        /// <summary>
        /// 英雄的名字
        /// </summary>
        public static GameUIPath HeroNameIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("HeroNameIcon"));
            }
        }

        /// <summary>
        /// 场景资源
        /// </summary>
        public static GameUIPath SceneIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("SceneIcon"));
            }
        }

        /// <summary>
        /// 皮肤展示频道
        /// </summary>
        public static GameUIPath SkillBollIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("SkillBollIcon"));
            }
        }

        /// <summary>
        /// 皮肤图标
        /// </summary>
        public static GameUIPath SkillIcon
        {
            get
            {
                return new GameUIPath(GamePathConst.GetIconFullPath("SkillIcon"));
            }
        }
        #endregion
        #region UI提前加载
        /// <summary>
        /// 背包
        /// </summary>
        public static GameUIPath Knapsack
        {
            get
            {
                // UI texture folders come from GamePathConst.GetUITextureFullPath; for those
                // listed in AtlasPaths, CheckOutTextureIsNotDispose returns true, which its
                // summary describes as textures not to release.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Knapsack"));
            }

        }
        /// <summary>
        /// 活动
        /// </summary>
        public static GameUIPath Activity
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Activity"));
            }

        }
        /// <summary>
        /// 竞技场
        /// </summary>
        public static GameUIPath Arena
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Arena"));
            }

        }
        /// <summary>
        /// AVG图片地址
        /// </summary>
        public static GameUIPath AVG
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("AVG"));
            }

        }
        /// <summary>
        /// 战斗
        /// </summary>
        public static GameUIPath Battle
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Battle"));
            }

        }
        /// <summary>
        /// 沙滩
        /// </summary>
        public static GameUIPath Beach
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Beach"));
            }

        }
        /// <summary>
        /// 按钮
        /// </summary>
        public static GameUIPath Button
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Button"));
            }

        }
        /// <summary>
        /// 英雄卡牌
        /// </summary>
        public static GameUIPath Card
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Card"));
            }

        }

        public static GameUIPath Board
        {
            get
            {
                // Board is not in AtlasPaths, so its path only gets true from
                // CheckOutTextureIsNotDispose if the string happens to equal a listed one.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Board"));
            }

        }

        /// <summary>
        /// 聊天
        /// </summary>
        public static GameUIPath Chat
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Chat"));
            }

        }
        /// <summary>
        /// 公共资源
        /// </summary>
        public static GameUIPath Common
        {
            get
            {
                // Common is listed in AtlasPaths, so its path gets true from
                // CheckOutTextureIsNotDispose.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Common"));
            }

        }

        /// <summary>
        /// 重生资源
        /// </summary>
        public static GameUIPath Rebirth
        {
            get
            {
                // Rebirth is likewise not in AtlasPaths.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Rebirth"));
            }

        }
        /// <summary>
        /// 日常模块
        /// </summary>
        public static GameUIPath Daily
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Daily"));
            }

        }
        public static GameUIPath DWA
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("DWA"));
            }

        }
        /// <summary>
        /// 装备
        /// </summary>
        public static GameUIPath Equip
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Equip"));
            }

        }
        /// <summary>
        /// 基因
        /// </summary>
        public static GameUIPath Gene
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Gene"));
            }

        }
        /// <summary>
        /// 新手引导
        /// </summary>
        public static GameUIPath Guide
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Guide"));
            }

        }
        /// <summary>
        /// 公会
        /// </summary>
        public static GameUIPath Guild
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Guild"));
            }

        }
        /// <summary>
        /// 关卡
        /// </summary>
        public static GameUIPath Level
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Level"));
            }

        }
        /// <summary>
        /// 加载界面
        /// </summary>
        public static GameUIPath Loading
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Loading"));
            }

        }
        /// <summary>
        /// 主界面
        /// </summary>
        public static GameUIPath Main
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Main"));
            }

        }
   
        /// <summary>
        /// 界面通用，例如背景，对话框
        /// </summary>
        public static GameUIPath Info
        {
            get
            {
                // Info is not in AtlasPaths either, even though its summary describes it as shared
                // across screens.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Info"));
            }
        }


        /// <summary>
        /// 武器
        /// </summary>
        public static GameUIPath Martial
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Martial"));
            }

        }

        /// <summary>
        /// 武魂
        /// </summary>
        public static GameUIPath Reputation
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Reputation"));
            }

        }
        /// <summary>
        /// 商店
        /// </summary>
        public static GameUIPath Shop
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Shop"));
            }

        }
        /// <summary>
        /// 技能
        /// </summary>
        public static GameUIPath Skill
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Skill"));
            }

        }
        /// <summary>
        /// 组队
        /// </summary>
        public static GameUIPath Team
        {
            get
            {
                // The folder is passed in lowercase as "team"; since path comparison is
                // case-sensitive, a path built with "Team" would not match this entry.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("team"));
            }

        }

        /// <summary>
        /// 克隆战
        /// </summary>
        public static GameUIPath Clone
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Clone"));
            }
        }

        /// <summary>
        /// 试炼之塔
        /// </summary>
        public static GameUIPath Trial
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Trial"));
            }
        }

        /// <summary>
        /// 影集辟邪祈福
        /// </summary>
        public static GameUIPath Album
        {
            get
            {
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Album"));
            }
        }

        /// <summary>
        /// 2048
        /// </summary>
        public static GameUIPath Game2048
        {
            get
            {
                // The folder is named "1024", not "2048", so look for it under that name.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("1024"));
            }
        }

        public static GameUIPath Task
        {
            get
            {
                // Uses lowercase "task" and, like WorldBoss, is not in AtlasPaths.
                return new GameUIPath(GamePathConst.GetUITextureFullPath("task"));
            }
        }

        /// <summary>
        /// 世界boss
        /// </summary>
        public static GameUIPath WorldBoss
        {
            get
            {
                // The folder is named "Boss", not "WorldBoss".
                return new GameUIPath(GamePathConst.GetUITextureFullPath("Boss"));
            }
        }

        #endregion

    }
}
