/*
 * Shared equipment helpers for the UI. Static lookups turn config rows from StaticData and
 * localized keys from TextCsv into display names, colors, level bounds and upgrade costs.
 * EquipData wraps either a server heroequip message or a default equip built from config, and
 * derives its quality and star config ids from hero id, equipment type and quality or star. The
 * upgrade and awaken dialogs clone an EquipData and advance the clone by one step, so a panel can
 * compare before and after without changing the original. EquipFormulaData resolves the level
 * segment and coefficients of an attribute formula, and EquipDebug sends logs to SuperDebug tinted
 * by EquipLogColor.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.modules.equip;
using game.modules.guild;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.equip
{
    public static class EquipCommonUse
    {
        public delegate void DOnEquipUpgradeQualitySuccess(EquipData equipData);
        public delegate void DOnEquipUpgradeLevelSuccess(bool isAdvanced, int upgradeTimes);
        public delegate void DOnAwakenSuccess(EquipData equipData);


        /// <summary>
        /// Returns num as plain text when GuildCommonUse reports enough of that currency. Otherwise
        /// it wraps the number in a rich-text color tag, so 500 that cannot be afforded becomes
        /// "&lt;color='#ff8a8a'&gt;500&lt;/color&gt;".
        /// </summary>
        public static string SetCurrencyColor(CurrencyType type, int num)
        {
            string str = num.ToString();
            if (!GuildCommonUse.CheckCurrencyIsEnough(type, num))
            {
                str = string.Concat("<color='#ff8a8a'>", num, "</color>");
            }
            return str;
        }


        /// <summary>
        /// attribute_type and attribute_quote are read as parallel arrays, so the usable count is
        /// the shorter of the two and indexing both with the same i never overruns. For example, 3
        /// types and 2 quotes give 2.
        /// </summary>
        public static int GetEquipPropertyLenth(EquipData equipData)
        {
            int csvLength = equipData.EquipObj.attribute_type.Length;
            int csvLength2 = equipData.EquipObj.attribute_quote.Length;
            return csvLength > csvLength2 ? csvLength2 : csvLength;
        }


        /// <summary>
        /// EquipNow is rebuilt from the same MsgData and then moved up one quality, so the dialog
        /// gets a before/after pair while the caller's instance stays untouched. The heroequip
        /// constructor reads fields of MsgData, so an equip made with the (heroId, equipId)
        /// constructor, whose MsgData is null, throws here.
        /// </summary>
        public static void OpenEquipUpgradeDialog(EquipData equipData)
        {
            EquipDialogModel panelModel = new EquipDialogModel();
            panelModel.EquipBefore = equipData;
            panelModel.EquipNow = new EquipData(equipData.MsgData);
            panelModel.EquipNow.SetNextQuality();
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.equipUpgradeDialog, panelModel);
        }


        /// <summary>
        /// Same cloning as the upgrade dialog, but the clone moves up one star. SetNextStar also
        /// reloads EquipName, so the dialog shows the next star's name.
        /// </summary>
        public static void OpenEquipAwakenDialog(EquipData equipData)
        {
            EquipDialogModel panelModel = new EquipDialogModel();
            panelModel.EquipBefore = equipData;
            panelModel.EquipNow = new EquipData(equipData.MsgData);
            panelModel.EquipNow.SetNextStar();
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.equipAwakenDialog, panelModel);
        }


        /// <summary>
        /// Sets each item's lock and plays at most one unlock animation per function in this call.
        /// Medal, Manual and Exclusive items need both the cultivate function and their own
        /// function unlocked. Every other type needs only cultivate, and no animation is played for
        /// it. The functions whose animation played are reported to UserManager in a single request
        /// at the end.
        /// </summary>
        public static void CheckEquipUnlockAndPlayAction(List<UIEquipItem> listEquips)
        {
            List<EFuncUnlockType> listFinishFunc = new List<EFuncUnlockType>();
            // Used only as a set of functions already animated in this pass; the stored value 1 is
            // never read. It keeps a second item of the same type from playing the animation
            // again.
            Dictionary<EFuncUnlockType, int> listFuncIndex = new Dictionary<EFuncUnlockType, int>();
            for (int i = 0; i < listEquips.Count; i++)
            {
                switch (listEquips[i].EquipData.Type)
                {
                    case EEquipType.Medal:
                        listEquips[i].SetLock(!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate) || !UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipmedal));
                        if (!listFuncIndex.ContainsKey(EFuncUnlockType.FuncEquipmedal) && UserManager.Instance.CheckFuncCanPlayAction(EFuncUnlockType.FuncEquipmedal, EUnlockActionType.OtherFuncAction))
                        {
                            listEquips[i].PlayUnlockAction();
                            listFinishFunc.Add(EFuncUnlockType.FuncEquipmedal);
                            listFuncIndex.Add(EFuncUnlockType.FuncEquipmedal, 1);
                        }
                        break;
                    case EEquipType.Manual:
                        listEquips[i].SetLock(!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate) || !UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipManual));
                        if (!listFuncIndex.ContainsKey(EFuncUnlockType.FuncEquipManual) && UserManager.Instance.CheckFuncCanPlayAction(EFuncUnlockType.FuncEquipManual, EUnlockActionType.OtherFuncAction))
                        {
                            listEquips[i].PlayUnlockAction();
                            listFinishFunc.Add(EFuncUnlockType.FuncEquipManual);
                            listFuncIndex.Add(EFuncUnlockType.FuncEquipManual, 1);
                        }
                        break;
                    case EEquipType.Exclusive:
                        listEquips[i].SetLock(!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate) || !UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncExclusive));
                        if (!listFuncIndex.ContainsKey(EFuncUnlockType.FuncExclusive) && UserManager.Instance.CheckFuncCanPlayAction(EFuncUnlockType.FuncExclusive, EUnlockActionType.OtherFuncAction))
                        {
                            listEquips[i].PlayUnlockAction();
                            listFinishFunc.Add(EFuncUnlockType.FuncExclusive);
                            listFuncIndex.Add(EFuncUnlockType.FuncExclusive, 1);
                        }
                        break;
                    default:
                        listEquips[i].SetLock(!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate));
                        break;
                }
            }
            // Sends no request when no animation played, so a pass with nothing new does not call
            // the server.
            if (listFinishFunc.Count > 0)
            {
                UserManager.Instance.ReqSetUnlockActionFinish(listFinishFunc, EFinishPlayActionType.OtherFuncAction, null);
            }
        }


        /// <summary>
        /// Reads quality_up_level as ascending level caps, one per quality, and stops at the first
        /// cap above the current level. The equip is at its cap when its level equals the cap at
        /// index i and its quality is i+1. With caps [10,20,30], level 20 and quality 2 give true,
        /// but level 20 and quality 3 give false.
        /// </summary>
        public static bool CheckIsMax(EquipData equipData)
        {
            for (int i = 0; i < equipData.EquipObj.quality_up_level.Length; i++)
            {
                int level = equipData.EquipObj.quality_up_level[i];
                if (level > equipData.Level)
                {
                    break;
                }
                if (equipData.Level == level && equipData.Quality == i + 1)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Returns the first cap in array order that is above the current level, or the current
        /// level when none is. With caps [10,20,30], level 15 gives 20, level 20 gives 30, and
        /// level 35 gives 35.
        /// </summary>
        public static int GetMaxLevel(EquipData equipData)
        {
            int curLevel = equipData.Level;
            for (int j = 0; j < equipData.EquipObj.quality_up_level.Length; j++)
            {
                int level = equipData.EquipObj.quality_up_level[j];
                if (level != curLevel)
                {
                    if (level > curLevel)
                    {
                        return level;
                    }
                }
            }
            return curLevel;
        }


        /// <summary>
        /// Exclusive equips take their color from the star row's frame_colour and never read a
        /// quality row, which matches their EquipQualityId of 0. Other types take the quality row's
        /// color and append "+" and quality_lv_translate when it is set. The result is the same as
        /// GetEquipNameWithColor.
        /// </summary>
        public static string GetEquipNameWithStar(EquipData equipData)
        {
            ItemQualityType colorType = ItemQualityType.Type_White;
            EquipmentStarObj starObj = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            string equipName = TextCsv.Load(starObj.equipment_name);
            if (equipData.Type == EEquipType.Exclusive)
            {
                colorType = (ItemQualityType)starObj.frame_colour;
            }
            else
            {
                EquipmentQualityObj qualityObj = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);
                colorType = (ItemQualityType)qualityObj.quality_colour;
                if (!string.IsNullOrEmpty(qualityObj.quality_lv_translate))
                {
                    equipName = equipName + "+" + qualityObj.quality_lv_translate;
                }
            }
            return UICommonString.GetTextWithQualityColor(colorType, equipName);
        }


        /// <summary>
        /// Looks up the localized name from the star row. The EquipData constructors call this, so
        /// the stored name follows the star.
        /// </summary>
        public static string GetEquipName(int equipStarId)
        {
            EquipmentStarObj data = StaticData.GetData<EquipmentStarObj>(equipStarId);
            return TextCsv.Load(data.equipment_name);
        }


        /// <summary>
        /// Gives the tier word from GetColorName, followed by "+" and quality_lv_translate when
        /// that field is not empty. For an unmapped color it gives an empty string or just the "+"
        /// suffix.
        /// </summary>
        public static string GetQualityName(EquipmentQualityObj qualityObj)
        {
            string str = GetColorName((ItemQualityType)qualityObj.quality_colour);
            if (!string.IsNullOrEmpty(qualityObj.quality_lv_translate))
            {
                str = str + "+" + qualityObj.quality_lv_translate;
            }
            return str;
        }


        /// <summary>
        /// Converts 0–255 channels into Unity's 0–1 floats without clamping; for example (255, 128,
        /// 0) becomes about (1, 0.502, 0, 1). Alpha defaults to fully opaque.
        /// </summary>
        public static Color GetColor(int r, int g, int b, int a = 255)
        {
            return new Color(1f * r / 255f, 1f * g / 255f, 1f * b / 255f, 1f * a / 255f);
        }


        /// <summary>
        /// Maps the six quality tiers, in order, to text keys ending _1 to _6. Any other value
        /// returns an empty string.
        /// </summary>
        public static string GetColorName(ItemQualityType type)
        {
            ItemQualityType itemQualityType = type;
            switch (itemQualityType)
            {
                case ItemQualityType.Type_White:
                    return TextCsv.Load("UI_equipment_quality_1");
                case ItemQualityType.Type_Green:
                    return TextCsv.Load("UI_equipment_quality_2");
                case ItemQualityType.Type_Blue:
                    return TextCsv.Load("UI_equipment_quality_3");
                case ItemQualityType.Type_Purple:
                    return TextCsv.Load("UI_equipment_quality_4");
                case ItemQualityType.Type_Orange:
                    return TextCsv.Load("UI_equipment_quality_5");
                case ItemQualityType.Type_Red:
                    return TextCsv.Load("UI_equipment_quality_6");
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Fixed RGBA values for each suit background. Any value not listed falls back to white.
        /// </summary>
        public static Color GetSuitBgColor(ESuitBgColor type)
        {
            ESuitBgColor eSuitBgColor = type;
            switch (eSuitBgColor)
            {
                case ESuitBgColor.Green:
                    return new Color(0.1882353f, 0.8745098f, 0.50980395f, 1f);
                case ESuitBgColor.Blue:
                    return new Color(0f, 0.7529412f, 1f, 1f);
                case ESuitBgColor.Purple:
                    return new Color(0.8784314f, 0.30588236f, 1f, 1f);
                case ESuitBgColor.Yellow:
                    return new Color(1f, 0.7058824f, 0f, 1f);
                case ESuitBgColor.Red:
                    return new Color(1f, 0.50980395f, 0.07058824f, 1f);
                default:
                    return Color.white;
            }
        }


        /// <summary>
        /// The GoldCultivateObj row id is money_level * 1000 + level, so money_level 3 at level 45
        /// reads row 3045. These ids stay distinct only while level is below 1000. Weapon, Clouthes
        /// and Shoe each pick their own column, and every other type returns 0.
        /// </summary>
        public static int GetUpgradeCurrencyNum(EquipData equipData)
        {
            int currencyIndex = 0;
            GoldCultivateObj goldObj = StaticData.GetData<GoldCultivateObj>(equipData.EquipObj.money_level * 1000 + equipData.Level);
            switch (equipData.Type)
            {
                case EEquipType.Weapon:
                    currencyIndex = goldObj.equipment_base_1;
                    break;
                case EEquipType.Clouthes:
                    currencyIndex = goldObj.equipment_base_2;
                    break;
                case EEquipType.Shoe:
                    currencyIndex = goldObj.equipment_base_3;
                    break;
            }
            return currencyIndex;
        }


        /// <summary>
        /// Same lookup as the EquipData overload, but the level and type are passed in. This lets a
        /// caller price a level other than the equip's current one.
        /// </summary>
        public static int GetUpgradeCurrencyNum(EquipmentObj equipObj, int equipLevel, EEquipType equipType)
        {
            int currencyIndex = 0;
            GoldCultivateObj goldObj = StaticData.GetData<GoldCultivateObj>(equipObj.money_level * 1000 + equipLevel);
            switch (equipType)
            {
                case EEquipType.Weapon:
                    currencyIndex = goldObj.equipment_base_1;
                    break;
                case EEquipType.Clouthes:
                    currencyIndex = goldObj.equipment_base_2;
                    break;
                case EEquipType.Shoe:
                    currencyIndex = goldObj.equipment_base_3;
                    break;
            }
            return currencyIndex;
        }


        public static string GetEquipNameWithColor(EquipData equipData)
        {
            EquipmentStarObj starObj = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            string equipName = TextCsv.Load(starObj.equipment_name);
            ItemQualityType colorType;
            if (equipData.Type == EEquipType.Exclusive)
            {
                colorType = (ItemQualityType)starObj.frame_colour;
            }
            else
            {
                EquipmentQualityObj qualityObj = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);
                colorType = (ItemQualityType)qualityObj.quality_colour;
                if (!string.IsNullOrEmpty(qualityObj.quality_lv_translate))
                {
                    equipName = equipName + "+" + qualityObj.quality_lv_translate;
                }
            }
            return UICommonString.GetTextWithQualityColor(colorType, equipName);
        }


        /// <summary>
        /// Absolute and percent variants share the same name keys (attack uses name_1, HP uses
        /// name_3), so only the value format from GetShowAttributeValue tells them apart. Types not
        /// listed return an empty string.
        /// </summary>
        public static string GetShowAttributeName(EEquipAttributeType type)
        {
            EEquipAttributeType eEquipAttributeType = type;
            switch (eEquipAttributeType)
            {
                case EEquipAttributeType.Absolute_Attack:
                    return TextCsv.Load("UI_equipment_name_1") + string.Empty;
                case EEquipAttributeType.Absolute_Defence:
                    return TextCsv.Load("UI_equipment_name_2") + string.Empty;
                case EEquipAttributeType.Absolute_HP:
                    return TextCsv.Load("UI_equipment_name_3") + string.Empty;
                case EEquipAttributeType.Percent_Attack:
                    return TextCsv.Load("UI_equipment_name_1") + string.Empty;
                case EEquipAttributeType.Percent_HP:
                    return TextCsv.Load("UI_equipment_name_3") + string.Empty;
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Picks a format template for each type and fills its {0}. With isInt the value is cast to
        /// int, which truncates, so 12.7 shows as 12. An unlisted type returns an empty string
        /// without formatting.
        /// </summary>
        public static string GetShowAttributeValue(EEquipAttributeType type, float value, bool isInt = true)
        {
            string str = string.Empty;
            EEquipAttributeType eEquipAttributeType = type;
            switch (eEquipAttributeType)
            {
                case EEquipAttributeType.Absolute_Attack:
                    str = TextCsv.Load("UI_equipment_value_3");
                    break;
                case EEquipAttributeType.Absolute_Defence:
                    str = TextCsv.Load("UI_equipment_value_2");
                    break;
                case EEquipAttributeType.Absolute_HP:
                    str = TextCsv.Load("UI_equipment_value_5");
                    break;
                case EEquipAttributeType.Percent_Attack:
                    str = TextCsv.Load("UI_equipment_value_6");
                    break;
                case EEquipAttributeType.Percent_HP:
                    str = TextCsv.Load("UI_equipment_value_7");
                    break;
                default:
                    return string.Empty;
            }
            // The conditional converts both branches to a common type before string.Format sees
            // the value.
            return string.Format(str, isInt ? (int)value : value);
        }


        /// <summary>
        /// Returns an empty string when no AttributeTypeConfigObj row exists for this type id.
        /// </summary>
        public static string GetAttributeIconName(int type)
        {
            AttributeTypeConfigObj typeObj = StaticData.GetData<AttributeTypeConfigObj>(type);
            if (typeObj == null)
            {
                return string.Empty;
            }
            return typeObj.value_icon;
        }


        /// <summary>
        /// Joins every exclusive property with a full-width space, each one optionally prefixed by
        /// its attribute name and ":+". For a rate property (isValue false), Value1 must not be
        /// positive: if it is, an error is logged and the whole call returns null. Its Value2 is
        /// shown with a percent sign. For a value property, Value1 is shown with a percent sign and
        /// Value2 as a plain number, written back to back when both are positive. Values of zero or
        /// below add nothing.
        /// </summary>
        public static string GetShowExclusivePropety(EquipData equipData, bool withAttr = true)
        {
            string resultAtt = string.Empty;
            List<ExclusiveProperty> listEProperty = EquipTools.GetExclusiveProperty(equipData);
            for (int i = 0; i < listEProperty.Count; i++)
            {
                if (i > 0)
                {
                    resultAtt += "　";
                }
                if (withAttr)
                {
                    resultAtt += string.Format("{0}:+", GameTextConst.GetRoleAttributeTypeName(listEProperty[i].Type));
                }
                // A positive Value1 on any property aborts the whole string, including the
                // properties already joined before it.
                if (!listEProperty[i].isValue)
                {
                    if (listEProperty[i].Value1 > 0f)
                    {
                        SuperDebug.LogError("配置表错误，属性为率，百分比不能填啊！");
                        return null;
                    }
                    if (listEProperty[i].Value2 > 0f)
                    {
                        resultAtt += string.Format("{0}%", listEProperty[i].Value2);
                    }
                }
                else
                {
                    if (listEProperty[i].Value1 > 0f)
                    {
                        resultAtt += string.Format("{0}%", listEProperty[i].Value1);
                    }
                    if (listEProperty[i].Value2 > 0f)
                    {
                        resultAtt += string.Format("{0}", listEProperty[i].Value2);
                    }
                }
            }
            // An empty result, from no properties or from all-zero values with withAttr false, is
            // replaced by the UI_button_common_53 text.
            if (string.IsNullOrEmpty(resultAtt))
            {
                resultAtt = TextCsv.Load("UI_button_common_53");
            }
            return resultAtt;
        }


        /// <summary>
        /// Formats only the last property in the list, with the same rules and the same null on a
        /// rate property with a positive Value1. An empty list returns an empty string with no
        /// fallback text, unlike GetShowExclusivePropety.
        /// </summary>
        public static string GetShowNewExclusivePropety(EquipData equipData, bool withAttr = true)
        {
            string resultAtt = string.Empty;
            List<ExclusiveProperty> listEProperty = EquipTools.GetExclusiveProperty(equipData);
            if (listEProperty.Count <= 0)
            {
                return resultAtt;
            }
            int index = listEProperty.Count - 1;
            if (withAttr)
            {
                resultAtt = string.Format("{0}:+", GameTextConst.GetRoleAttributeTypeName(listEProperty[index].Type));
            }
            if (!listEProperty[index].isValue)
            {
                if (listEProperty[index].Value1 > 0f)
                {
                    SuperDebug.LogError("配置表错误，属性为率，百分比不能填啊！");
                    return null;
                }
                if (listEProperty[index].Value2 > 0f)
                {
                    resultAtt += string.Format("{0}%", listEProperty[index].Value2);
                }
            }
            else
            {
                if (listEProperty[index].Value1 > 0f)
                {
                    resultAtt += string.Format("{0}%", listEProperty[index].Value1);
                }
                if (listEProperty[index].Value2 > 0f)
                {
                    resultAtt += string.Format("{0}", listEProperty[index].Value2);
                }
            }
            return resultAtt;
        }


        /// <summary>
        /// Builds a sprite name from the aptitude number, for example 3 gives "zizhi_3".
        /// </summary>
        public static string GetAptitudeImgPath(int aptitude)
        {
            return "zizhi_" + aptitude;
        }


        /// <summary>
        /// Parses piecewise_function_level into rows whose first two fields are inclusive lower and
        /// upper level bounds, and returns the first row that contains level as [low, high]. With
        /// rows [1,20] and [21,50], level 30 gives [21,50]. A level outside every row logs an error
        /// and returns null. A bound that is not numeric makes int.Parse throw.
        /// </summary>
        public static int[] GetEquipLevelSection(EquipData equipData, int level)
        {
            EquipmentObj equipObj = equipData.EquipObj;
            int levelSection = -1;
            List<string[]> section = GuildCommonUse.TransConfig(equipObj.piecewise_function_level);
            for (int i = 0; i < section.Count; i++)
            {
                if (level >= int.Parse(section[i][0]) && level <= int.Parse(section[i][1]))
                {
                    levelSection = i;
                    break;
                }
            }
            if (levelSection == -1)
            {
                EquipDebug.LogError("equipment 配置表错误 piecewise_function_level缺少当前等级的配置！");
                return null;
            }
            return new int[]
            {
                int.Parse(section[levelSection][0]),
                int.Parse(section[levelSection][1])
            };
        }

        /// <summary>
        /// Digits 0–9 map to localized text keys, and numbers above 9 come back as plain digits.
        /// Negative numbers match no case and fall through to num.ToString(), so -1 gives "-1".
        /// </summary>
        public static string GetChineseNum(int num)
        {
            if (num > 9)
            {
                return num.ToString();
            }

            switch (num)
            {
                case 0:
                    return TextCsv.Load("Localize_Text_Manual_Replace_117");
                case 1:
                    return TextCsv.Load("Localize_Text_Manual_Replace_118");
                case 2:
                    return TextCsv.Load("Localize_Text_Manual_Replace_119");
                case 3:
                    return TextCsv.Load("Localize_Text_Manual_Replace_120");
                case 4:
                    return TextCsv.Load("Localize_Text_Manual_Replace_121");
                case 5:
                    return TextCsv.Load("Localize_Text_Manual_Replace_122");
                case 6:
                    return TextCsv.Load("Localize_Text_Manual_Replace_123");
                case 7:
                    return TextCsv.Load("Localize_Text_Manual_Replace_124");
                case 8:
                    return TextCsv.Load("Localize_Text_Manual_Replace_125");
                case 9:
                    return TextCsv.Load("Localize_Text_Manual_Replace_126");
            }

            return num.ToString();
        }
    }
    /// <summary>
    /// Coefficients of one equip attribute formula for a given level. The private constructor means
    /// instances come only from CreateFormulaProperty.
    /// </summary>
    public class EquipFormulaData
    {
        private EquipFormulaData()
        {
        }
        /// <summary>
        /// Finds the level segment the same way as GetEquipLevelSection. The segment index then
        /// selects K from attribute_k and B from attribute_num in the EquipmentLvObj row formulaID,
        /// while ExtendParam takes attribute_b whole. Returns null for a null equip, a level in no
        /// segment, or coefficient arrays shorter than the segment index.
        /// </summary>
        public static EquipFormulaData CreateFormulaProperty(EquipData equipData, int Level, int formulaID)
        {
            if (equipData == null)
            {
                EquipDebug.LogError("装备数据错误 equipData = null");
                return null;
            }
            EquipFormulaData formula = new EquipFormulaData();
            EquipmentObj equipObj = equipData.EquipObj;
            int levelSection = -1;
            List<string[]> section = GuildCommonUse.TransConfig(equipObj.piecewise_function_level);
            for (int i = 0; i < section.Count; i++)
            {
                if (Level >= int.Parse(section[i][0]) && Level <= int.Parse(section[i][1]))
                {
                    levelSection = i;
                    break;
                }
            }
            if (levelSection == -1)
            {
                EquipDebug.LogError("equipment 配置表错误 piecewise_function_level缺少当前等级的配置！");
                return null;
            }
            formula.LevelSection = new int[] { int.Parse(section[levelSection][0]), int.Parse(section[levelSection][1]) };
            // Level made relative to the segment start. With segment [21,50] and Level 30, it is
            // 30 - 20 = 10. With segment [1,20] and Level 5, the offset is 0 and the result stays
            // 5. It equals 1 at a lower bound of 1 or more.
            formula.FinalLevel = Level - ((formula.LevelSection[0] - 1) > 0 ? (formula.LevelSection[0] - 1) : 0);
            EquipmentLvObj formulaObj = StaticData.GetData<EquipmentLvObj>(formulaID);
            // The segment index must also index both coefficient arrays, so each array needs at
            // least one entry per segment.
            if (formulaObj.attribute_k.Length <= levelSection)
            {
                EquipDebug.LogError("equipment 配置表错误 attribute_k缺少当前等级的配置！");
                return null;
            }
            formula.FormulaK = formulaObj.attribute_k[levelSection];
            if (formulaObj.attribute_num.Length <= levelSection)
            {
                EquipDebug.LogError("equipment 配置表错误 attribute_num缺少当前等级的配置！");
                return null;
            }
            formula.FormulaB = formulaObj.attribute_num[levelSection];
            formula.ExtendParam = formulaObj.attribute_b;
            return formula;
        }
        public int FinalLevel { get; private set; }
        public int[] LevelSection { get; private set; }
        public float FormulaK { get; private set; }
        public float FormulaB { get; private set; }
        public float ExtendParam { get; private set; }
    }


    public class EquipLevelUpData
    {
        public List<ItemData> ItemDataList;
        public int Gold;
    }

    public class EquipLevelUpModel : PanelModelBase
    {
        public List<ItemData> equipLevelUpData;
        public System.Action OnlyLevelAction;
        public System.Action BuyAndLevelUpAction;
        public int needDiamond;
        public bool CanOnlyLevelUp;
    }

    /// <summary>
    /// Client-side view of one hero equip. Its config ids are derived from hero id, equipment type,
    /// quality and star, and only the methods below change star or quality after construction.
    /// </summary>
    public class EquipData
    {
        private EquipData() { }
        /// <summary>
        /// Builds a default equip from the level, quality and star set in RoomCommonObj row 1. It
        /// has no uid and a null MsgData, so it cannot be cloned by the dialog openers.
        /// </summary>
        public EquipData(int heroId, int equipId)
        {
            MsgData = null;
            HeroId = heroId;
            EquipItemId = equipId;
            Exp = 0;
            RoomCommonObj roomCommonObj = StaticData.GetData<RoomCommonObj>(1);
            Level = roomCommonObj.ladder_equipment_lv;
            Quality = roomCommonObj.ladder_equipment_quality;
            Star = roomCommonObj.ladder_equipment_star;
            EquipObj = StaticData.GetData<EquipmentObj>(equipId);
            // The type comes from config, not from the caller. Exclusive equips have no quality
            // row, so their EquipQualityId is 0 and name and color lookups use the star row
            // instead.
            Type = (EEquipType)EquipObj.equipment_type;
            if (Type == EEquipType.Exclusive)
            {
                EquipQualityId = 0;
            }
            else//通过品阶id（heroId+装备类型100位+品阶）来查找对应品阶配置
            {
                EquipQualityId = HeroId + EquipObj.equipment_type * 100 + Quality;
            }
            //通过星级id（heroId+装备类型100位+星级）来查找对应星级配置
            EquipStarId = HeroId + EquipObj.equipment_type * 100 + Star;
            EquipName = EquipCommonUse.GetEquipName(EquipStarId);
        }
        /// <summary>
        /// Keeps the server message as MsgData, so the dialog openers can build an independent copy
        /// from it.
        /// </summary>
        public EquipData(heroequip equip)
        {
            MsgData = equip;
            HeroId = equip.heroID;
            EquipItemId = equip.itemid;
            EquipUid = equip.uid;
            Exp = equip.exp;
            Level = equip.level;
            Quality = equip.quality;
            Star = equip.star;
            EquipObj = StaticData.GetData<EquipmentObj>(equip.itemid);
            Type = (EEquipType)EquipObj.equipment_type;
            if (Type == EEquipType.Exclusive)
            {
                EquipQualityId = 0;
            }
            else//通过品阶id（heroId+装备类型100位+品阶）来查找对应品阶配置
            {
                EquipQualityId = HeroId + EquipObj.equipment_type * 100 + Quality;
            }
            //通过星级id（heroId+装备类型100位+星级）来查找对应星级配置
            EquipStarId = HeroId + EquipObj.equipment_type * 100 + Star;
            EquipName = EquipCommonUse.GetEquipName(EquipStarId);
        }
        /// <summary>
        /// Adding 1 to EquipStarId keeps it equal to the id formula, because Star is its lowest
        /// term. The name is reloaded from the new star row.
        /// </summary>
        public void SetNextStar()
        {
            Star++;
            EquipStarId++;
            EquipName = EquipCommonUse.GetEquipName(EquipStarId);
        }

        /// <summary>
        /// Recomputes EquipStarId from the id formula instead of stepping it.
        /// </summary>
        public void SetStar(int star)
        {
            Star = star;
            EquipStarId = HeroId + EquipObj.equipment_type * 100 + Star;
        }

        /// <summary>
        /// Does nothing for exclusive equips, which keeps their EquipQualityId at 0. For other
        /// types the id rises by one with the quality, matching the formula.
        /// </summary>
        public void SetNextQuality()
        {
            if (Type == EEquipType.Exclusive)
            {
                return;
            }
            Quality++;
            EquipQualityId++;
        }
        public heroequip MsgData { get; private set; }
        public EEquipType Type { get; private set; }
        public int Star { get; private set; }
        public int Quality { get; private set; }
        public int Level { get; private set; }
        public int Exp { get; private set; }
        public int HeroId { get; private set; }
        public ulong EquipUid { get; private set; }
        public int EquipItemId { get; private set; }
        public EquipmentObj EquipObj { get; private set; }
        public int EquipQualityId { get; private set; }
        public int EquipStarId { get; private set; }
        public string EquipName { get; private set; }
    }

    /// <summary>
    /// Logging wrapper: normal and warning output is gated by isOpenDebug, while errors are always
    /// written.
    /// </summary>
    public class EquipDebug
    {
        public EquipDebug() { }
        /// <summary>
        /// Static and starts true, so the gate applies to every caller in the process.
        /// </summary>
        private static bool isOpenDebug = true;
        public static void LogClientNomal(object str)
        {
            if (isOpenDebug)
            {
                SuperDebug.Log(str, EquipLogColor.EquipClientLogColor);
            }
        }
        public static void LogServiceNomal(object str)
        {
            if (isOpenDebug)
            {
                SuperDebug.Log(str, EquipLogColor.EquipServiceLogColor);
            }
        }
        public static void LogWarning(object str)
        {
            if (isOpenDebug)
            {
                SuperDebug.LogWarning(str, EquipLogColor.EquipClientLogColor);
            }
        }
        /// <summary>
        /// Ignores isOpenDebug, so config errors reported by the helpers above always reach the
        /// log.
        /// </summary>
        public static void LogError(object str)
        {
            SuperDebug.LogError(str, EquipLogColor.EquipSeriousErrorColor);
        }
    }
    /// <summary>
    /// Carries a color string for SuperDebug through IDebugColor. Each static getter creates a new
    /// instance on every access.
    /// </summary>
    public class EquipLogColor : IDebugColor
    {
        public EquipLogColor(string color)
        {
            this._color = color;
        }
        public string _color { get; set; }
        public static EquipLogColor EquipClientLogColor
        {
            get { return new EquipLogColor("#10FDAEFF"); }
        }
        public static EquipLogColor EquipServiceLogColor
        {
            get { return new EquipLogColor("#FDA810FF"); }
        }
        public static EquipLogColor EquipSeriousErrorColor
        {
            get { return new EquipLogColor("'red'"); }
        }
    }

}
