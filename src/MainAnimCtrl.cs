/*
 * Fires the Animator's "Play" trigger every WaitTime seconds, restarting the countdown in Update
 * after each firing.
 */
using UnityEngine;

public class MainAnimCtrl : MonoBehaviour {
    public float WaitTime = 5;

    private Animator _anim;
    private float    _waitTime;

	// Use this for initialization
	void Awake () 
    {
	    _anim = GetComponent<Animator>();
	    _waitTime = WaitTime;
	}

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
	    // A WaitTime of zero or less never starts the countdown, so the trigger never fires.
	    if (_waitTime > 0)
	    {
	        _waitTime -= Time.deltaTime;

	        if (_waitTime <= 0)
	        {
                _anim.SetTrigger("Play");
                _waitTime = WaitTime;
	        }
	    }
	}
}
