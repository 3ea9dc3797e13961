using UnityEngine;

namespace Assets.Scripts.game.common.ui
{
    /// <summary>
    /// The hidden host of StartCoroutineManager's coroutines.
    /// </summary>
    public class StartCoroutineScript : MonoBehaviour
    {
    }
}
