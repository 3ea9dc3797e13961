// Stand-in for SRF.UI.SRText (from SRDebugger): a uGUI Text; the scripts name the type only.
namespace SRF.UI
{
    public class SRText : UnityEngine.UI.Text
    {
    }
}
