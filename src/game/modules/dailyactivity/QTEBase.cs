using UnityEngine;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// QTE通用的东西先放在这里
    /// </summary>
    public class QTEBase : MonoBehaviour
    {
    }
}
