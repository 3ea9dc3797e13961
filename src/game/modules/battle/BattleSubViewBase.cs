/*
 * Base MonoBehaviour for battle sub-views, providing empty virtual lifecycle hooks that subclasses
 * override as needed.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
	public class BattleSubViewBase : UnityEngine.MonoBehaviour
	{
		public virtual void Open(PanelModelBase model)
		{
		}
		protected virtual void AddEvent()
		{
		}
		public virtual void ClearUI()
		{
		}
		public virtual void Destroy()
		{
		}
	}
}
