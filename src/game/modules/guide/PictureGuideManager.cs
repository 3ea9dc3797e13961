/*
 * Carries a picture guide type to the guide panel and tracks whether the player has already seen
 * it. A guide counts as seen when local account data holds its PictureGuideObj's mark_string key;
 * UIPictureGuideView sets that key from its confirm button.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

using Assets.Scripts.lib.localData;


namespace game.modules.guide
{
	class PictureGuideModel: PanelModelBase
	{
		public EnumPictureGuideType GuideType;
	}

	public class UIPictureGuideManager
	{
		private static UIPictureGuideManager m_Instance ;

		UIPictureGuideManager()
		{
			m_Instance = this; 
		}

		public static UIPictureGuideManager Instance
		{
			// The constructor stores itself in m_Instance, so only the first access creates an
			// instance and later calls reuse it.
			get{ return m_Instance ?? (new UIPictureGuideManager ()); }
		}

		public bool IsShowed(int type)
		{
			return LocalAccountData.HasKey (StaticData.GetData<PictureGuideObj> (type).mark_string);
		}

		public void ShowPictureGuide(EnumPictureGuideType guideType)
		{
			PictureGuideModel model = new PictureGuideModel ();
			model.GuideType = guideType;
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.PictureGuild,model);
		}
	}
}
