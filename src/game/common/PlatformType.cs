/*
 * Int flag: noPlatform 0 is the default, and isPlatform 1 marks platform data.
 */
namespace game.common
{
    //是不是平台数据
    public enum PlatformType
    {
        noPlatform = 0,
        isPlatform = 1
    }
}
