/// <summary>
/// Plain data for one resource-jump cell: its entry type, target ids, lock state and hero-highlight
/// filter.
/// </summary>
public class UIResourceJumpCellData
{
	public int m_Type;
	public int m_StageId;
	public int m_ShopType;
	public int m_TargetViewId;
	public bool m_IsUnlocked;
	
	public int m_ItemId;
	public int m_HeroTypeId;

	public UIResourceJumpCellData()
	{
		m_Type = 0;
		m_StageId = 0;
		m_ShopType = 0;
		m_TargetViewId = 0;
		m_IsUnlocked = false;
		m_HeroTypeId = 0;
	}
}
