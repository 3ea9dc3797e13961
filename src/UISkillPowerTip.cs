/*
 * Plays the tip's show animation and displays a power number, activating one panel per character
 * of the number's decimal text and hiding the rest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UISkillPowerTip: MonoBehaviour
{
    [UIList("Plane00", 1, 4)]
    private List<GameObject> _panelList;
    [UIChild("Text_pmss_num")]
    private Text _powerValue;

    private Animator _anim;
    void Awake()
    {
        this.InitAllChildren();
        _anim = GetComponent<Animator>();
    }


    void Start()
    {
    }

    void Update()
    {
    }

    public void ShowPower(int value)
    {
        _anim.SetTrigger("show");
        _powerValue.text = value.ToString();
        for (int i = 0; i < _panelList.Count; i++)
        {
            // A value of 305 has three characters, so panels 0 to 2 show and panel 3 hides; a
            // minus sign also counts as a character.
            if (i<value.ToString().Length)
            {
                _panelList[i].SetActive(true);
            }
            else
            {
                _panelList[i].SetActive(false);
            }
        }
    }
}
