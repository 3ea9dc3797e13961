using UnityEngine;

public class EffectDisable : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnDisable()
    {
        // Makes any disable, including one caused by a parent, also clear this object's own active
        // flag.
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
