using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class LogoRoot : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
