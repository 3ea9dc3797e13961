/*
 * Holds one video record and decides whether it is unlocked. Init fills the raw fields, and Build
 * parses each "type%value" unlock_condition string into unlockCondition. Both isUnlock and
 * unlockAlert run CheckIsUnlock over that map, so reading either before Build throws on the null
 * map.
 */
using jalvonia.game.common.manager;
using System.Collections.Generic;
using game.CsvObj;

public class VideoObj : CsvBase
{
    /// <summary>
    /// With no explicit values, Always is 0 and Level is 1; these are the numbers expected before
    /// the '%' in each unlock_condition entry.
    /// </summary>
    public enum VideoUnlockType
    {
        Always,
        Level
    }

	public bool is_avg_cg;
	public string video_dec;
	public string file_name_and_postfix;
	public string index_image_name;
	public string[] unlock_condition;
    public Dictionary<VideoUnlockType, int> unlockCondition;


    private string m_unlockAlert;
    public string unlockAlert
    {
        get
        {
            // The check is recomputed only while the cached text is null or empty; an unlocked
            // video leaves it empty, so every read for an unlocked video reruns the check.
            if (string.IsNullOrEmpty(m_unlockAlert))
            {
                CheckIsUnlock(out m_unlockAlert);
            }
            return m_unlockAlert;
        }
    }

    public bool isUnlock
    {
        get
        {
            // Always reruns the check and overwrites the cached alert, so a stale message is
            // replaced after progress changes.
            return CheckIsUnlock(out m_unlockAlert);
        }
    }
    public override void Build()
    {
        m_unlockAlert = string.Empty;

        unlockCondition = new Dictionary<VideoUnlockType, int>();
        foreach (var item in unlock_condition)
		{
            // For example, "1%1010" gives Level mapped to 1010. A missing '%' makes temp[1] throw,
            // and a repeated type makes Dictionary.Add throw ArgumentException.
            var temp = item.Split('%');
            unlockCondition.Add((VideoUnlockType)int.Parse(temp[0]), int.Parse(temp[1]));
        }   
    }
    private bool CheckIsUnlock(out string alert)
    {

        // Returns at the first failing condition in dictionary enumeration order; an empty map
        // means unlocked with an empty alert. An Always entry passes only with value 1.
        foreach (var condition in unlockCondition)
        {
            switch (condition.Key)
            {
                case VideoUnlockType.Always:
                    if (condition.Value != 1)
                    {
                        alert = TextCsv.Load("UI_imprinting_unlock1");
                        return false;
                    }
                    break;
                case VideoUnlockType.Level:
                    if (!jalvonia.game.common.manager.CampaignDataManager.Instance.LevelIsPass(condition.Value))
                    {
                        var csvLeveRec = StaticData.GetData<CustomeLevelObj>(condition.Value);
                        string levelName = string.Empty;
                        switch (csvLeveRec.level_type)
                        {
                            case 1:levelName = TextCsv.Load("UI_normal_level");
                                break;
                            case 2:levelName = TextCsv.Load("UI_hard_level");
                                break;
                            case 3:levelName = TextCsv.Load("UI_nightmare_level");
                                break;
                        }
                        // The last argument keeps the low two digits of level_order, so 203 gives
                        // 3; a level_type outside 1 to 3 leaves levelName empty.
                        alert = TextCsv.Load("UI_system_unlock_custom", levelName, csvLeveRec.chapter_by_achievement, csvLeveRec.level_order % 100);
                        return false;
                    }
                    break;
            }
        }

        alert = string.Empty;
        return true;
    }
}
public class VideoObj_c
{
	public static void Init( VideoObj _csv,System.IO.BinaryReader _br )
	{
		_csv.is_avg_cg = _br.ReadBoolean();
		_csv.ID = _br.ReadInt32();
		_csv.file_name_and_postfix = _br.ReadString();
		_csv.index_image_name = _br.ReadString();
		_csv.video_dec = _br.ReadString();
		int _lena = _br.ReadInt32();
		_csv.unlock_condition = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.unlock_condition[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
