/*
 * Shows advertisement banners from a panel model: a model with an image name shows just that
 * image, and an empty name makes the view pull successive images from
 * UIEvent7DaysAdvertiseMananger. In pull mode each close shows the next queued image; the closed
 * event is dispatched and the view closes only when the queue is empty.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine.UI;
using UnityEngine;
using game.modules;
using Assets.Scripts.lib.eventBus;

public class UIEvent7DaysAdvertiseView: ViewBase
{
	[UIChildAttribute("btn_close")]
	private Button m_CloseBtn;

	[UIChildAttribute("Image_banner")]
	private GameObject m_BannerImage;

    private string m_LastImageName;

    private AdvertiseViewModel m_Model;

    /// <summary>
    /// True when the model carried no image name, which switches the view to pulling images from
    /// the manager.
    /// </summary>
    private bool m_IsAdvertiseImageNameEmpty = true;

    public override void Back()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        if(m_IsAdvertiseImageNameEmpty)
        {
            if (UIEvent7DaysAdvertiseMananger.Instance.IsHasBannerNeedDisplay())
            {
                ShowBanner();
                return;
            }
            else
            {
                EventBus.Instance.Dispatch(UIEvent7DaysAdvertiseEventManager.EventAdvertiseViewClosed);
            }
        }

        base.Back();
    }

	private void Awake()
	{
		// Fills the attribute-marked fields; m_CloseBtn is null before this call.
		this.InitAllChildren ();

		this.m_CloseBtn.onClick.AddListener(this.OnCloseBtnClicked);
	}
	
	public override void Open(PanelModelBase model)
	{
        m_Model = model as AdvertiseViewModel;
        // The model must be an AdvertiseViewModel, and this flag must be set before ShowBanner,
        // which reads it.
        m_IsAdvertiseImageNameEmpty = string.IsNullOrEmpty(m_Model.BannerImageName);
        ShowBanner();

        base.Open(model);
	}

    private void OnCloseBtnClicked()
    {
        Back();
    }

    private void ShowBanner()
    {
        string bannerName = !m_IsAdvertiseImageNameEmpty ? m_Model.BannerImageName : UIEvent7DaysAdvertiseMananger.Instance.GetBannerImageName();
        if(string.IsNullOrEmpty(bannerName))
        {
            // Keeps the previous image when the manager has none left.
            bannerName = m_LastImageName;
        }
        TextureUtil.SetImageWithJpg(m_BannerImage, bannerName, GameUIPath.Banner, null);
        m_LastImageName = bannerName;
    }
}
