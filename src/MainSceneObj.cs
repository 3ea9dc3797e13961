/*
 * Holds one main-scene config row and decides whether the scene is unlocked. Build turns the raw
 * unlock_condition strings into the unlockCondition map, and every unlock property reads that map,
 * so Build must run first. CheckIsUnlock stops at the first unmet condition and produces a
 * localized alert, which unlockAlert and isUnlock both store in m_unlockAlert. sceneUnlockedTip
 * describes the required level whether or not it has been passed.
 */
using System.Collections.Generic;
using game.CsvObj;
public class MainSceneObj : CsvBase
{
	public int scene_id;
	public string index_image_name;
	public string name;
	public string[] unlock_condition;
	public float main_intensity;
	public float[] main_rotation;
	public float buzhen_intensity;
	public float[] buzhen_rotation;
	public float[] buzhen_posInfo;
	public float[] main_posInfo;
	public int scene_passway_id;
	public string bg_name;
	public int bg_music;

	/// <summary>
	/// Keys are cast from each entry's numeric prefix, so a number outside the enum still becomes a
	/// key, and CheckIsUnlock ignores it.
	/// </summary>
	public Dictionary<MainSceneObj.MainSceneUnlockType, int> unlockCondition;

    public enum MainSceneUnlockType
    {
        Always,
        Level,
    }

    private string m_unlockAlert;

    /// <summary>
    /// An empty cached alert triggers a check. A passing check stores an empty string, so an
    /// unlocked scene is checked again on every read. A locked scene keeps its cached alert until
    /// isUnlock runs the check again.
    /// </summary>
    public string unlockAlert
    {
        get
        {
            if (string.IsNullOrEmpty(this.m_unlockAlert))
            {
                this.CheckIsUnlock(out this.m_unlockAlert);
            }
            return this.m_unlockAlert;
        }
    }

    /// <summary>
    /// Empty unless a Level condition exists. level_type 1, 2 or 3 picks the normal, hard or
    /// nightmare label; any other value leaves the label empty but still formats the text.
    /// </summary>
    public string sceneUnlockedTip
    {
        get
        {
            if (this.IsNeedUnlockLevel)
            {
                CustomeLevelObj data = StaticData.GetData<CustomeLevelObj>(this.unlockCondition[MainSceneObj.MainSceneUnlockType.Level]);
                string a_hardStr = string.Empty;
                switch (data.level_type)
                {
                    case 1:
                        a_hardStr = TextCsv.Load("UI_normal_level");
                        break;
                    case 2:
                        a_hardStr = TextCsv.Load("UI_hard_level");
                        break;
                    case 3:
                        a_hardStr = TextCsv.Load("UI_nightmare_level");
                        break;
                }
                return TextCsv.Load("Localize_Text_Manual_Replace_105", new object[]
                {
                    a_hardStr,
                    data.chapter_by_achievement,
                    data.level_index
                });
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Runs the full check on every read and overwrites m_unlockAlert, so reading it also refreshes
    /// unlockAlert.
    /// </summary>
    public bool isUnlock
    {
        get
        {
            return this.CheckIsUnlock(out this.m_unlockAlert);
        }
    }

    public bool IsNeedUnlockLevel
    {
        get
        {
            return this.unlockCondition.ContainsKey(MainSceneObj.MainSceneUnlockType.Level);
        }
    }

    public override void Build()
    {
        this.m_unlockAlert = string.Empty;
        this.unlockCondition = new Dictionary<MainSceneObj.MainSceneUnlockType, int>();
        // Each entry is "type%value": "1%1203" becomes key Level (1) with level id 1203. A missing
        // value or non-numeric text throws on parse, and a repeated type throws on Add.
        for (int i = 0; i < this.unlock_condition.Length; i++)
        {
            string[] array = this.unlock_condition[i].Split(new char[]
            {
                '%'
            });
            this.unlockCondition.Add((MainSceneObj.MainSceneUnlockType)int.Parse(array[0]), int.Parse(array[1]));
        }
    }

    private bool CheckIsUnlock(out string alert)
    {
        // An Always condition locks the scene unless its value is 1; a Level condition locks it
        // until that level is passed. When several conditions fail, dictionary order decides which
        // alert is returned.
        Dictionary<MainSceneObj.MainSceneUnlockType, int>.Enumerator enumerator = this.unlockCondition.GetEnumerator();
        while (enumerator.MoveNext())
        {
            switch (enumerator.Current.Key)
            {
                case MainSceneObj.MainSceneUnlockType.Always:
                    if (enumerator.Current.Value != 1)
                    {
                        alert = TextCsv.Load("UI_imprinting_unlock1");
                        return false;
                    }
                    break;
                case MainSceneObj.MainSceneUnlockType.Level:
                    if (jalvonia.game.common.manager.CampaignDataManager.Instance.LevelIsPass(enumerator.Current.Value) == false)
                    {
                        CustomeLevelObj data_level = StaticData.GetData<CustomeLevelObj>(enumerator.Current.Value);
                        string _levelType_str = string.Empty;
                        switch (data_level.level_type)
                        {
                            case 1:
                                _levelType_str = TextCsv.Load("UI_normal_level");
                                break;
                            case 2:
                                _levelType_str = TextCsv.Load("UI_hard_level");
                                break;
                            case 3:
                                _levelType_str = TextCsv.Load("UI_nightmare_level");
                                break;
                        }
                        alert = TextCsv.Load("Localize_Text_Manual_Replace_106", new object[]
                        {
                            _levelType_str,
                            data_level.chapter_by_achievement,
                            data_level.level_index
                        });
                        return false;
                    }
                    break;
            }
        }
        // Also reached when the map is empty, so a scene with no unlock conditions counts as
        // unlocked.
        alert = string.Empty;
        return true;
    }

}
