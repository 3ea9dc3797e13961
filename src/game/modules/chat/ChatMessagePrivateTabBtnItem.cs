using UnityEngine;

namespace game.modules.chat
{
    /// <summary>
    /// A tab button of one private chat; only its type is referenced (a hot-fix bridge passes one
    /// on).
    /// </summary>
    public class ChatMessagePrivateTabBtnItem : MonoBehaviour
    {
    }
}
