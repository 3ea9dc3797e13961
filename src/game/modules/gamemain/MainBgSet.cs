/*
 * Awake binds m_imgSelf through the UIChild attribute, and every OnEnable loads the configured
 * main scene's bg_name JPG into it.
 */
namespace game.modules.gamemain
{
	using UnityEngine;

	public class MainBgSet : MonoBehaviour
	{
		[UIChild("this")]
		private GameObject m_imgSelf;

		void Awake()
		{
			this.InitAllChildren();
		}

		void OnEnable()
		{
            MainSceneObj obj = StaticConfig.GetMainSceneObj;
            TextureUtil.SetImageWithJpg(m_imgSelf, obj.bg_name, GameUIPath.CacheBg, null);
		}
	}
}
