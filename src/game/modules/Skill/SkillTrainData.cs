/*
 * Holds static helpers and plain data types for the skill-tree screens. Most helpers read config
 * rows through StaticData and parse their strings, where an entry is a '%'-separated list and each
 * item is 'a#b'. Others map enum values to material paths, text keys or a colored rich-text
 * string. BollData, UnLockData and the BollItemData record carry parsed node links and unlock
 * rules. The three PanelModelBase subclasses are the models handed to the skill views when they
 * open.
 */
using DG.Tweening;
using game.common.info.data;
using game.data;
using game.modules.equip;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace game.modules.Skill
{
     /// <summary>
     /// The skilltrandata.
     /// </summary>
    public class SkillTrainData
    {
        #region constConst

        public const string bgName = "eff_ui_skill_beijing";

        public const string AnimIdle = "idle";
        public const string AnimBigIdle = "big";

        public const string AnimRight = "right";
        public const string AnimLeft = "left";
        public const string AnimTouch = "touch";

        public const string AnimOut = "out";
        public const string AnimIn = "in";

        public const string AnimDown = "down";
        public const string AnimUp = "up";

        public const string UpdateBollSkill = "UpdateBollSkill";
        public const string UpdateBollBuff = "UpdateBollBuff";

        public const string UpdateSpecialSkillPoint = "UpdateSpecialSkillPoint";
        public const string ClickBoll = "ClickBoll";


        #endregion
        /// <summary>
        /// Scene positions: showPos sits midway in x between rightPos and leftPos, 15 units from
        /// each.
        /// </summary>
        public static Vector3 showPos = new Vector3(-5.5f, -1.5f, 20f);
        public static Vector3 rightPos = new Vector3(9.5f, -1.5f, 20f);
        public static Vector3 leftPos = new Vector3(-20.5f, -1.5f, 20f);

        /// <summary>
        /// UI offsets paired with the positions above; expRightPos has a negative x and expLeftPos
        /// a positive x.
        /// </summary>
        public static Vector2 expShowPos = Vector2.zero;
        public static Vector2 expRightPos = new Vector2(-2000, 0);
        public static Vector2 expLeftPos = new Vector2(2000, 0);


        /// <summary>
        /// Returns two material paths, [0] for the ball and [1] for the picture; a type outside the
        /// BollColor cases leaves both entries null.
        /// </summary>
        public static string[] GetBollColor(int type)
        {
            string[] strArr = new string[2];
            BollColor color = (BollColor)type;
            switch (color)
            {
                case BollColor.gray:
                    strArr[0] = "Assets/Prefabs/Material/skill_ball_gray.mat";
                    strArr[1] = "Assets/Prefabs/Material/skill_picture_gray.mat";
                    break;
                case BollColor.green:
                    strArr[0] = "Assets/Prefabs/Material/skill_ball_green.mat";
                    strArr[1] = "Assets/Prefabs/Material/skill_picture_green.mat";
                    break;
                case BollColor.bule:
                    strArr[0] = "Assets/Prefabs/Material/skill_ball_blue.mat";
                    strArr[1] = "Assets/Prefabs/Material/skill_picture_blue.mat";
                    break;
                case BollColor.yellow:
                    strArr[0] = "Assets/Prefabs/Material/skill_ball_yellow.mat";
                    strArr[1] = "Assets/Prefabs/Material/skill_picture_yellow.mat";
                    break;
                case BollColor.red:
                    strArr[0] = "Assets/Prefabs/Material/skill_ball_red.mat";
                    strArr[1] = "Assets/Prefabs/Material/skill_picture_red.mat";
                    break;
                case BollColor.purple:
                    strArr[0] = "Assets/Prefabs/Material/skill_ball_purple.mat";
                    strArr[1] = "Assets/Prefabs/Material/skill_picture_purple.mat";
                    break;
            }
            return strArr;
        }

        /// <summary>
        /// Integer division drops the hero id's last two digits, so hero 10203 gives 102 plus the
        /// tree type's numeric value.
        /// </summary>
        public static int GetTreeId(int HeroId, SkillTreeType type)
        {
            return HeroId / 100 + (int)type;
        }


        /// <summary>
        /// Parses both id arrays element by element with Convert.ToInt32, which throws
        /// FormatException on non-numeric text; empty input arrays give empty id arrays.
        /// </summary>
        public static BollData GetNextPreBollArr(string[] preStr, string[] nextStr)
        {
            int[] pre = new int[preStr.Length];
            int[] next = new int[nextStr.Length];
            for (int i = 0; i < preStr.Length; i++)
            {
                pre[i] = Convert.ToInt32(preStr[i]);
            }

            for (int i = 0; i < nextStr.Length; i++)
            {
                next[i] = Convert.ToInt32(nextStr[i]);
            }

            return new BollData(pre, next);
        }

        /// <summary>
        /// Reads the star count for the tree's main ball from common config row 1; any type other
        /// than the three listed yields 0.
        /// </summary>
        public static int GetMainBollStarNum(SkillTreeType type)
        {

            CommonObj data = StaticData.GetData<CommonObj>(1);
            int num = 0;
            switch (type)
            {
                case SkillTreeType.BigSkill:
                    num = data.skill_tree_bisha;
                    break;
                case SkillTreeType.SmallSkill:
                    num = data.skill_tree_xiao;
                    break;
                case SkillTreeType.Talent:
                    num = data.skill_tree_tian;
                    break;
            }

            return num;
        }

        /// <summary>
        /// Wraps content in a Unity rich-text color tag, using one color for unlocked and another
        /// for locked.
        /// </summary>
        public static string SetColor(string content, bool unLock)
        {
            if (unLock)
            {
                return string.Format("<color=#77CD83>{0}</color>", content);
            }
            else
            {
                return string.Format("<color=#ff4141>{0}</color>", content);
            }
        }

        /// <summary>
        /// Maps each tree type to its localized title; an unlisted type returns an empty string.
        /// </summary>
        public static string GetTreeName(SkillTreeType type)
        {
            string str = string.Empty;
            switch (type)
            {
                case SkillTreeType.BigSkill:
                    str = TextCsv.Load("UI_skill_desc_2");
                    break;
                case SkillTreeType.SmallSkill:
                    str = TextCsv.Load("UI_skill_desc_3");
                    break;
                case SkillTreeType.Talent:
                    str = TextCsv.Load("UI_skill_desc_1");
                    break;
            }

            return str;
        }

        /// <summary>
        /// Parses buff_unlock_condition[lv] as '%'-separated 'type#count' pairs, so '1#3%2#5'
        /// yields (type 1, need 3) and (type 2, need 5). Items without a '#' are skipped, and an lv
        /// past the array's end throws.
        /// </summary>
        public static List<UnLockData> GetLvUnlockData(int buffId, int lv = 0)
        {
            BuffObj buffdata = StaticData.GetData<BuffObj>(buffId);
            List<UnLockData> list = new List<UnLockData>();
            string[] data = buffdata.buff_unlock_condition[lv].Split('%');
            for (int i = 0; i < data.Length; i++)
            {
                string[] s = data[i].Split('#');
                if (s.Length <= 1)
                {
                    continue;
                }

                TreeBollUnLockType type = (TreeBollUnLockType)Convert.ToInt32(s[0]);
                int needNum = Convert.ToInt32(s[1]);
                UnLockData unLockData = new UnLockData(type, needNum);
                list.Add(unLockData);
            }

            return list;
        }

        /// <summary>
        /// Uses the same format as the unlock conditions, but each 'id#count' pair becomes an
        /// ItemData, so '100#2' means two of item 100.
        /// </summary>
        public static List<ItemData> GetLvNeedItemData(int buffId, int lv)
        {
            BuffObj buffdata = StaticData.GetData<BuffObj>(buffId);
            List<ItemData> list = new List<ItemData>();
            string[] data = buffdata.level_up_need_item[lv].Split('%');
            for (int i = 0; i < data.Length; i++)
            {
                string[] s = data[i].Split('#');
                if (s.Length <= 1)
                {
                    continue;
                }

                ItemData unLockData = new ItemData( Convert.ToInt32(s[0]),Convert.ToInt32(s[1]));
                list.Add(unLockData);
            }

            return list;
        }

        /// <summary>
        /// Only the second '%' field of level_up_need_coin[lv] is the cost, so 'x%500' gives 500
        /// and a string with no '%' gives 0.
        /// </summary>
        public static int GetNeedGold(int buffid, int lv)
        {
            int cost = 0;
            BuffObj buffdata = StaticData.GetData<BuffObj>(buffid);
            string[] data = buffdata.level_up_need_coin[lv].Split('%');
            if (data.Length > 1)
            {
                cost = Convert.ToInt32(data[1]);
            }

            return cost;
        }

        /// <summary>
        /// Returns buff_lv_consume[lv] directly; lv must be a valid index.
        /// </summary>
        public static int GetNeedSkillPoint(int buffid, int lv)
        {
            BuffObj buffdata = StaticData.GetData<BuffObj>(buffid);
            return buffdata.buff_lv_consume[lv];
        }


        /// <summary>
        /// Totals the experience already spent: for each level below Lv it finds items with id
        /// 4210001 and multiplies their count by skill_point_change. With Lv 2, entries '4210001#3'
        /// and '4210001#2' and a rate of 10, the result is (3 + 2) × 10 = 50.
        /// </summary>
        public static int GetCurSkillExp(int buffId, int Lv)
        {

            //数据调策划要求统一在客户端控制
            int exchange = StaticData.GetData<CommonObj>(1).skill_point_change;
            BuffObj buff = StaticData.GetData<BuffObj>(buffId);
            int curExp = 0;
      
            // The loop runs over every level entry but only k < Lv counts, so an Lv larger than
            // the array sums all of them.
            for (int k = 0; k < buff.level_up_need_item.Length; k++)
            {
                if (k < Lv)
                {
                    string[] array = buff.level_up_need_item[k].Split('%');
                    foreach (var VARIABLE in array)
                    {
                        string[] need = VARIABLE.Split('#');

                        if (Convert.ToInt32(need[0])==4210001)
                        {
                            curExp += Convert.ToInt32(need[1])*exchange;
                        }
                    }

                   
                }
            }

            return curExp;
        }

        /// <summary>
        /// Returns the first equip of type Exclusive in the hero's EquipManager list, or null when
        /// the hero has no list or nothing matches.
        /// </summary>
        public static EquipData GetHerdExclusiveEquip(int heroId)
        {
            EquipData equipData = null;
            if (EquipManager.Instance.HeroEquips.ContainsKey(heroId))
            {
                List<EquipData> heroEquips = EquipManager.Instance.HeroEquips[heroId];
                for (int i = 0; i < heroEquips.Count; i++)
                {
                    if (heroEquips[i].Type == EEquipType.Exclusive)
                    {
                        equipData = heroEquips[i];
                        break;
                    }

                }
            }

            return equipData;
        }


    }

    //技能节点连接数据
    public class BollData
    {
        /// <summary>
        /// Ids of the linked nodes before and after this one; the constructor stores the given
        /// arrays by reference.
        /// </summary>
        public int[] preBollId;
        public int[] nextBollId;

        public BollData(int[] pre, int[] next)
        {
            this.preBollId = pre;
            this.nextBollId = next;
        }
    }

    public class UnLockData
    {
        /// <summary>
        /// One unlock requirement parsed by GetLvUnlockData: a condition type and the amount it
        /// needs.
        /// </summary>
        public TreeBollUnLockType type;
        public int needNum;

        public UnLockData(TreeBollUnLockType _type, int _needNum)
        {
            type = _type;
            needNum = _needNum;
        }
    }

    public class SkillAttributeCurData
    {
        public int attackRate;
        public int attackValue;
    }

    public class BollItemData
    {
        public int heroId;
        public int colorId;
        public int bollId;
        public int maxLevel;
        public SkillTreeType type;
        public BollData bollData;
        public List<List<UnLockData>> list;
        public herobuff herobuff;
        public PointType PointType;
        public int pointId;
        public int mainBallSkillId;
        public string IconName;
        public bool isMainBoll;
        public bool isBuffMain;
        public int selectIndex;
    }


    public class SkillTrainModel : jalvonia.game.common.ui.model.PanelModelBase
    {
        public int heroId;

        /// <summary>
        /// Starts at -1, which is not a valid list index.
        /// </summary>
        public int curSelectIndex = -1;


        public SkillTreeType treeType = SkillTreeType.BigSkill;
    }

    /// <summary>
    /// 通用消耗技能点弹窗
    /// </summary>
    public class SkillCommonPointModel:jalvonia.game.common.ui.model.PanelModelBase
    {
        /// <summary>
        /// Read by UICommonSkillTipView: needPoint is shown and compared with the user's skill
        /// coins, and action runs when the confirm button is pressed.
        /// </summary>
        public int needPoint;
        public Action action;
    }


    public class SkillLevelUpModel : jalvonia.game.common.ui.model.PanelModelBase
    {
        /// <summary>
        /// UISkillLevelUpView treats curSkillLevel as the level just reached and shows
        /// curSkillLevel - 1 as the level before it.
        /// </summary>
        public int curSkillLevel;
        public int skillId;
        public int colorId;
        public string iconName;
        public SkillTreeType type;
        public int heroId;
    }
}
