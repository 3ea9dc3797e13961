/*
 * Holds one badge row and decides from its unlock_type and unlock_condition whether the badge
 * counts as unlocked.
 */
using game.modules.guild;
public class SocietyBadgeObj : CsvBase
{
	//Your Script Code
    public string badge_icon;
    public string badge_name;
    public string badge_name_mylook;
    public string badge_desc;
    public string badge_desc_mylook;
    public int unlock_type;
    public int unlock_condition;

	public override void Build()
	{

	}

    /// <summary>
    /// Default counts as unlocked. GuildLevelUnlock compares the current guild level with
    /// unlock_condition: with a condition of 3, level 3 gives true and level 2 gives false. Every
    /// other listed type, and any unknown value, gives false.
    /// </summary>
    public static bool CheckBadgeIsUnlock(SocietyBadgeObj data)
    {
        switch ((EUnlockBadgeType)data.unlock_type)
        {
            case EUnlockBadgeType.Default:
                return true;
            case EUnlockBadgeType.UseGoldUnlock:
                return false;
            case EUnlockBadgeType.UserDiamondUnlock:
                return false;
            case EUnlockBadgeType.GuildLevelUnlock: 
                return GuildManager.Instance.Level >= data.unlock_condition;
            case EUnlockBadgeType.GuildAchievement: 
                return false;
        }
        return false;
    }

}
//end of file
