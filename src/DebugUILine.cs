/*
 * An empty MonoBehaviour with an explicit, empty parameterless constructor.
 */
using UnityEngine;

public class DebugUILine : MonoBehaviour
{
    public DebugUILine()
    {
    }
}
