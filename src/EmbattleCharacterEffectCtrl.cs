/*
 * Toggles a pair of child effect objects so that exactly one of the on and off effects is visible
 * at a time.
 */
using UnityEngine;

public class EmbattleCharacterEffectCtrl : MonoBehaviour {
    public Transform EffectOn
    {
        get;set;
    }
    public Transform EffectOff
    {
        get;set;
    }
    public Transform Role
    {
        get;set;
    }

    void Awake()
    {
        // Both children are looked up once in Awake, so SetCurTouchEffect fails with a null
        // reference if either child name is absent.
        EffectOff = transform.Find("eff_ui_Main_demo_Stance01_off");
        EffectOn = transform.Find("eff_ui_Main_demo_Stance_on");
    }

    void Start()
    {

    }
	void Update () {
	
	}

    /// <summary>
    /// Passing true shows the on effect and hides the off effect; false does the reverse.
    /// </summary>
    public void SetCurTouchEffect(bool value)
    {
        EffectOn.gameObject.SetActive(value);
        EffectOff.gameObject.SetActive(!value);
    }
}
