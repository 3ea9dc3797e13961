using UnityEngine;

/// <summary>
/// Holds no state or behaviour.
/// </summary>
public class GuideIntro : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
