/*
 * Login payload, with no fields beyond the base class.
 */
namespace game.modules.phpcount.data
{
    public class PhpLoginData : PhpCountCommonData
    {
    }
}
