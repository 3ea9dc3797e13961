/*
 * Static tables and helpers shared by the hero screens. It holds item-ID and tab-name constants
 * and lookups that turn a currency type, quality tier, aptitude value or gene into an image name,
 * colour or localized string. It also has routines that switch quality-star child objects on and
 * off under a given panel. Each switch-based lookup falls back to false, an empty string, black or
 * red for values outside its range instead of throwing. The tab dictionaries are keyed by the five
 * panel-name constants, and CheckMoney reads the current balances from UserManager.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.equip;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.hero
{
    /// <summary>
    /// 灵兽共用
    /// </summary>
    public class HeroCommon
    {
        public static readonly int[] ExpTid = { 4020201, 4020202, 4020203, 4020204, 4020205, 4020206 };
        public const int ExpShop = 8;
        /// <summary>
        /// Matches the length of ExpTid, which holds six IDs.
        /// </summary>
        public const int ExpGoodsNum = 6;

        public static readonly int[] GeneTid = { 2060001, 2060002, 2060003, 2060004 };
        public const int AllDebris = 2050000;
        /// <summary>
        /// The number of growth-star objects that ShowStar walks; any array passed to it needs at
        /// least this many entries.
        /// </summary>
        public const int StarNum = 7;

        public const string dw = "Panel_grade_dw";
        public const string xj = "Panel_grade_xj";
        public const string yf = "Panel_grade_yf";
        public const string jy = "Panel_grade_zh";
        public const string jx = "Panel_grade_jx";
        /// <summary>
        /// Order of the five tab panel names; TagboardUnlock maps each of them to the unlock type
        /// that gates it.
        /// </summary>
        public static readonly string[] TagboardName = { dw, xj, yf, jy, jx };
        public static Dictionary<string, EFuncUnlockType> TagboardUnlock = new Dictionary<string, EFuncUnlockType>
        {
            { dw, EFuncUnlockType.FuncTheGradeBreakThrough },
            { xj, EFuncUnlockType.FuncUpgradeStar },
            { yf, EFuncUnlockType.FuncFetter },
            { jy, EFuncUnlockType.FuncGene },
            { jx, EFuncUnlockType.FuncAwaken }
        };

        /// <summary>
        /// Holds four of the five tab names; jx has no prefab entry here.
        /// </summary>
        public static Dictionary<string, string> ActionProfabName = new Dictionary<string, string>
        {
            { dw, "UIHeroDanPrefabNew.prefab" },
            { xj, "UIHeroStarLevelPrefabNew.prefab" },
            { jy, "UIHeroGenePrefabNew.prefab" },
            { yf, "UIHeroFatePrefab.prefab" },
        };
        public const string QualityInfoPath = "UIHeroCultivateSTRPrefabNew.prefab";
        public const string BuyExpPath = "UIHeroGradePopupPrefab.prefab";
        public const string DebrisPath = "UIHeroStarLevelPopup1PrefabNew.prefab";

        /// <summary>
        /// 检查消耗
        /// </summary>
        /// <param name="type">消耗的钱类型，金币，钻石</param>
        /// <param name="num">需要数量</param>
        /// <returns>false不够，true够</returns>
        public static bool CheckMoney(int type, int num)
        {
            // Type 0 compares gold and type 1 compares ticket; any other type leaves the result
            // false, as if the player could not pay.
            bool isHave = false;
            switch (type)
            {
                case 0:
                    isHave = jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold >= num;
                    break;
                case 1:
                    isHave = jalvonia.game.common.manager.UserManager.Instance.UserInfo.ticket >= num;
                    break;
            }
            return isHave;
        }

        /// <summary>
        /// 根据类型，查找货币icon的图片
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static string GetCurrencyImg(int type)
        {
            // Type 0 gives "icon_money" and type 1 gives "icon_diamond"; any other type returns an
            // empty name.
            string result = string.Empty;
            switch (type)
            {
                case 0:
                    result = "icon_money";
                    break;
                case 1:
                    result = "icon_diamond";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 设置星星，几阶显示几颗
        /// </summary>
        /// <param name="objs">星星figure数组</param>
        /// <param name="num">几阶</param>
        public static void ShowStar(GameObject[] objs, int num)
        {
            // Runs exactly StarNum (7) times whatever the array length, so objs must have at least
            // seven elements. A num of 0 or below hides every star.
            for (int i = 0; i < StarNum; i++)
            {
                objs[i].SetActive(i < num);
            }
        }

        /// <summary>
        /// 品质颜色
        /// </summary>
        /// <param name="type">1:白色,2:绿色,3:蓝色,4:紫色,5:橙色,6:红色</param>
        /// <returns>颜色</returns>
        public static Color GetQualityColor(int type)
        {
            // Tiers 1-6 map to white through red; any other value returns black.
            Color color = Color.black;
            switch (type)
            {
                case 1:
                    color = ColorConst.WhiteColor;
                    break;
                case 2:
                    color = ColorConst.GreenColor;
                    break;
                case 3:
                    color = ColorConst.BlueColor;
                    break;
                case 4:
                    color = ColorConst.PurpleColor;
                    break;
                case 5:
                    color = ColorConst.OrangeColor;
                    break;
                case 6:
                    color = ColorConst.RedColor;
                    break;
            }
            return color;
        }

        public static Color GetQualityColorUi(int type)
        {
            // Uses the same tier-to-colour mapping and black fallback as GetQualityColor.
            Color color = Color.black;
            switch (type)
            {
                case 1:
                    color = ColorConst.WhiteColor;
                    break;
                case 2:
                    color = ColorConst.GreenColor;
                    break;
                case 3:
                    color = ColorConst.BlueColor;
                    break;
                case 4:
                    color = ColorConst.PurpleColor;
                    break;
                case 5:
                    color = ColorConst.OrangeColor;
                    break;
                case 6:
                    color = ColorConst.RedColor;
                    break;
            }
            return color;
        }

        /// <summary>
        /// 获得技能 
        /// </summary>
        /// <param name="heroData">天赋 传入的类型</param>
        /// <param name="skillid">技能id</param>
        /// <returns></returns>
        public static heroskill GetSkillData(HeroData heroData, int skillid)
        {
            // Searches the hero's skill list linearly for a matching skillid; Find returns the
            // first match, or the type's default when none matches.
            heroskill pskill = heroData.heroInfoAll.skill.skillist.Find((heroskill x) =>
            {
                return x.skillid == skillid;
            });
            return pskill;
        }

        /// <summary>
        /// 通过类型，获取对应颜色段位（橙色+5，+7）
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="str">段位</param>
        /// <returns>橙色+5，+7</returns>
        public static string GetColorLevel(int type, string str)
        {
            // Example: type 4 with str "5" gives the localized tier-4 name followed by "+5". An
            // empty or null str returns just the name, and an out-of-range type leaves only the
            // "+5" part.
            return GetColorName(type) +
                (!string.IsNullOrEmpty(str) ? "+" + str : string.Empty);
        }

        /// <summary>
        /// 通过类型，获取对应颜色名称
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>橙色</returns>
        public static string GetColorName(int type)
        {
            // Looks up the key UI_hero_quality_N for tiers 1-6; other values return an empty
            // string.
            string result = string.Empty;
            switch (type)
            {
                case 1:
                    result = TextCsv.Load("UI_hero_quality_1");
                    break;
                case 2:
                    result = TextCsv.Load("UI_hero_quality_2");
                    break;
                case 3:
                    result = TextCsv.Load("UI_hero_quality_3");
                    break;
                case 4:
                    result = TextCsv.Load("UI_hero_quality_4");
                    break;
                case 5:
                    result = TextCsv.Load("UI_hero_quality_5");
                    break;
                case 6:
                    result = TextCsv.Load("UI_hero_quality_6");
                    break;
            }
            return result;
        }

        /// <summary>
        /// 通过颜色获取品阶颜色名称
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>橙色</returns>
        public static string GetDanColorName(int type)
        {
            // Same pattern as GetColorName but with the UI_hero_bigquality_name_N keys.
            string result = string.Empty;
            switch (type)
            {
                case 1:
                    result = TextCsv.Load("UI_hero_bigquality_name_1");
                    break;
                case 2:
                    result = TextCsv.Load("UI_hero_bigquality_name_2");
                    break;
                case 3:
                    result = TextCsv.Load("UI_hero_bigquality_name_3");
                    break;
                case 4:
                    result = TextCsv.Load("UI_hero_bigquality_name_4");
                    break;
                case 5:
                    result = TextCsv.Load("UI_hero_bigquality_name_5");
                    break;
                case 6:
                    result = TextCsv.Load("UI_hero_bigquality_name_6");
                    break;
            }
            return result;
        }

        /// <summary>
        /// 通过类型，获取颜色#*
        /// *-星级，1-6
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>#232323</returns>
        public static string GetColorStr(int type)
        {
            // Returns the ColorConst string for tiers 1-6, or an empty string otherwise.
            string result = string.Empty;
            switch (type)
            {
                case 1:
                    result = ColorConst.WhiteStr;
                    break;
                case 2:
                    result = ColorConst.GreenStr;
                    break;
                case 3:
                    result = ColorConst.BlueStr;
                    break;
                case 4:
                    result = ColorConst.PurpleStr;
                    break;
                case 5:
                    result = ColorConst.OrangeStr;
                    break;
                case 6:
                    result = ColorConst.RedStr;
                    break;
            }
            return result;
        }

        public static Color32 GetBattleHeadQualityColor(int duan)
        {
            // Values 1-5 get their own colour; every other value, including 0 and negatives,
            // returns the red colour.
            if (duan == 1)
            {
                return ColorConst.BattleHeadQualityWhite;
            }
            if (duan == 2)
            {
                return ColorConst.BattleHeadQualityGreen;
            }
            if (duan == 3)
            {
                return ColorConst.BattleHeadQualityBlue;
            }
            if (duan == 4)
            {
                return ColorConst.BattleHeadQualityPurple;
            }
            if (duan == 5)
            {
                return ColorConst.BattleHeadQualityYellow;
            }
            return ColorConst.BattleHeadQualityRed;
        }

        /// <summary>
        /// 设置攻防血战力界面的品阶星星
        /// </summary>
        /// <param name="go"></param>
        /// <param name="heroData"></param>
        public static void SetQualityStar(GameObject go, HeroData heroData = null)
        {
            QualityFameBigObj qualityFameBigObj = null;
            // A null heroData leaves the object null, which makes SetQualityStarByObj hide the
            // whole star panel.
            if (heroData != null)
            {
                qualityFameBigObj = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId());
            }
            SetQualityStarByObj(go, qualityFameBigObj);
        }

        public static void SetQualityStarByObj(GameObject go, QualityFameBigObj qualityFameBigObj)
        {
            if (qualityFameBigObj == null)
            {
                go.SetActive(false);
            }
            else
            {
                go.SetActive(true);
                int starNum = qualityFameBigObj.quality_star;
                // Covers only children Image_hero_quality1 to Image_hero_quality4; the fifth child
                // is handled separately below.
                for (int i = 1; i < 5; i++)
                {
                    GameObject star = PublicTools.FindChild(go, "Image_hero_quality" + i);
                    if (i <= starNum)
                    {
                        star.SetActive(true);
                    }
                    else
                    {
                        star.SetActive(false);
                    }
                }

                float y;
                float x = 0;
                RectTransform trans = go.transform as RectTransform;
                y = trans.anchoredPosition.y;
                // Fewer stars move the panel further right on x while y is kept. 3 stars give 8.3,
                // 2 give 16.65 and 1 gives 25; 0 stars, or 4 and more, give 0.
                if (starNum >= 4)
                {
                    x = 0;
                }
                else if (starNum == 3)
                {
                    x = 8.3f;
                }
                else if (starNum == 2)
                {
                    x = 16.65f;
                }
                else if (starNum == 1)
                {
                    x = 25;
                }
                trans.anchoredPosition = new Vector2(x, y);
                // The fifth star object appears only when the star count is exactly 5 and
                // quality_colour is 5; every other case hides it.
                if (starNum == 5)
                {
                    if (qualityFameBigObj.quality_colour == 5)
                    {
                        PublicTools.FindChild(go, "Image_hero_quality5").SetActive(true);
                    }
                    else
                    {
                        PublicTools.FindChild(go, "Image_hero_quality5").SetActive(false);
                    }
                }
                else
                {
                    PublicTools.FindChild(go, "Image_hero_quality5").SetActive(false);
                }
            }
        }

        public static void SetQuality(List<GameObject> gos, HeroData heroData)
        {
            // The star count and the colour index come from the hero itself, not from a
            // QualityFameBigObj lookup.
            int stars = heroData.GetQualityStarNum();
            int letter = heroData.GetQualityStarColor();

            // Walks all of gos, so a list longer than the star count has its extra entries hidden.
            for (int i = 0; i < gos.Count; i++)
            {
                if (i < stars)
                {
                    TextureUtil.SetImageWithPng(gos[i], EquipTypeConst.EquipQualityPath + letter, GameUIPath.Common);
                    gos[i].SetActive(true);
                }
                else
                {
                    gos[i].SetActive(false);
                }
            }
        }

        public static void SetQualityStarNew(GameObject go, HeroData heroData)
        {
            QualityFameBigObj qualityFameBigObj = null;
            if (heroData != null)
            {
                qualityFameBigObj = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId());
            }
            SetQualityStarByObjNew(go, qualityFameBigObj);
        }

        public static void SetQualityStarByObjNew(GameObject go, QualityFameBigObj qualityFameBigObj)
        {
            if (qualityFameBigObj == null)
            {
                go.SetActive(false);
            }
            else
            {
                go.SetActive(true);
                int starNum = qualityFameBigObj.quality_star;
                // Tries children Image_hero_quality1 to Image_hero_quality6 and skips names that
                // are not found. This lets panels with fewer than six star objects reuse the
                // method.
                for (int i = 1; i <= 6; i++)
                {
                    GameObject star = PublicTools.FindChild(go, "Image_hero_quality" + i);
                    if (star != null)
                    {
                        if (i <= starNum)
                        {
                            star.SetActive(true);
                            // Each shown star takes the sprite for quality_colour, so one call
                            // colours and counts the stars together.
                            TextureUtil.SetImageWithPng(star, EquipTypeConst.EquipQualityPath + qualityFameBigObj.quality_colour, GameUIPath.Common);
                        }
                        else
                        {
                            star.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置灵兽icon的框
        /// </summary>
        /// <param name="go"></param>
        /// <param name="obj"></param>
        public static void SetHeroIconFrame(GameObject go, HeroObj obj)
        {
            // Uses the same tens-digit-plus-one index as the other aptitude helpers. For example,
            // aptitude_color 125 gives 12 % 10 = 2, plus 1, so "equip_icon_frame3".
            TextureUtil.SetImageWithPng(go, "equip_icon_frame" + ((obj.aptitude_color / 10) % 10 + 1), GameUIPath.Common);
        }

        /// <summary>
        /// 设置灵兽icon的背景
        /// </summary>
        /// <param name="go"></param>
        /// <param name="obj"></param>
        public static void SetHeroIconBg(GameObject go, HeroObj obj)
        {
            TextureUtil.SetImageWithPng(go, "head_" + ((obj.aptitude_color / 10) % 10 + 1), GameUIPath.Common);
        }

        /// <summary>
        /// Returns the index used by the frame and background helpers. For example, aptitude_color
        /// 35 gives 4.
        /// </summary>
        public static int GetHeroAptituseId(HeroObj heroObj)
        {
            return (heroObj.aptitude_color / 10) % 10 + 1;
        }

        public static Color32 GetGeneTextColor(GeneEnum ge)
        {
            // Covers the four gene kinds; any other GeneEnum value returns black.
            Color32 color = Color.black;
            switch (ge)
            {
                case GeneEnum.Wind:
                    color = ColorConst.GeneWind;
                    break;
                case GeneEnum.Ice:
                    color = ColorConst.GeneIce;
                    break;
                case GeneEnum.Thunder:
                    color = ColorConst.GeneThunder;
                    break;
                case GeneEnum.Fire:
                    color = ColorConst.GeneFire;
                    break;
            }
            return color;
        }

        public static Color32 GetGeneBtnColor(GeneEnum ge)
        {
            // Gives the button-circle colour per gene, with the same black fallback as
            // GetGeneTextColor.
            Color32 color = Color.black;
            switch (ge)
            {
                case GeneEnum.Wind:
                    color = ColorConst.GeneGreenCircle;
                    break;
                case GeneEnum.Ice:
                    color = ColorConst.GeneBlueCircle;
                    break;
                case GeneEnum.Thunder:
                    color = ColorConst.GenePurpleCircle;
                    break;
                case GeneEnum.Fire:
                    color = ColorConst.GeneRedCircle;
                    break;
            }
            return color;
        }
    }
}
