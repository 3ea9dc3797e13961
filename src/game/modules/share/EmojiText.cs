using UnityEngine.UI;

namespace game.modules.share
{
    /// <summary>
    /// The Text of a chat line that may hold emoji; it keeps its string like any Text.
    /// </summary>
    public class EmojiText : Text
    {
    }
}
