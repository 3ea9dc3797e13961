/*
 * Registration payload, with no fields beyond the base class.
 */
namespace game.modules.phpcount.data
{
    public class PhpRegisterData : PhpCountCommonData
    {
    }
}
