/*
 * Panel model that carries a single banner image name, set once by the constructor.
 */
using UnityEngine;
using jalvonia.game.common.ui.model;

public class AdvertiseViewModel : PanelModelBase
{
    public string BannerImageName;

    public AdvertiseViewModel(string bannerName = "")
    {
        this.BannerImageName = bannerName;
    }
}
