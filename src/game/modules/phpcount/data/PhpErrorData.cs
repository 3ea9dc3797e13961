/*
 * Error-log payload; SendErrorLog fills log and sends it through StartPhpError.
 */
namespace game.modules.phpcount.data
{
    public class PhpErrorData : PhpCountCommonData
    {
        public string log;
    }
}
