namespace Assets.Scripts.lib.assetManager
{
    /// <summary>
    /// A pending asset load of AssetManager, whatever the asset type (AssetManagerUnit&lt;T&gt;).
    /// </summary>
    public interface IAssetManagerUnit
    {
    }
}
