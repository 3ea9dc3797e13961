using UnityEngine.EventSystems;

namespace utils
{
	/// <summary>
	/// 触摸屏接口实现时,必须为每个按钮实现IPointerDownHandler接口 OnPointerDown 方法 方能生效
	/// </summary>
	public interface I3DTouchEventHandler : IEventSystemHandler
	{
		/// <summary>
		/// Runs on a 3D Touch press; each button must also implement IPointerDownHandler for this
		/// to fire.
		/// </summary>
		void OnThreeDTouch ();
	}
}
