/*
 * Shows a hero's experience within its current level on a slider and a text label. Awake binds the
 * UI children, and SetInfo then fills them from the hero data and the static level-experience
 * table.
 */
using UnityEngine;
using UnityEngine.UI;
using game.data;

public class HeroExp01Item : MonoBehaviour
{
    [UIChild("Text_Exp_Num")]
    public Text _exp_lab;
    [UIChild("Slider_Exp")]
    public Slider _exp_slider;

    public HeroExp01Item()
    {
    }

    private void Awake()
    {
        this.InitAllChildren();
    }

    public void SetInfo(HeroData heroData)
    {
        float num;
        // Level 1 uses the stored experience as it is; higher levels subtract the previous level's
        // cumulative exp_all. For example, with exp 150, exp_all 100 and exp_now 200, num is 50,
        // the slider shows 0.25 and the text reads "50/200".
        if (heroData.heroInfoAll.hero.level == 1)
        {
            num = (float)heroData.heroInfoAll.hero.exp;
        }
        else
        {
            float b = StaticData.GetData<HeroLevelExpObj>(heroData.GetLevelId(heroData.heroInfoAll.hero.level - 1)).exp_all;
            num = (float)heroData.heroInfoAll.hero.exp - b;
        }
        this._exp_slider.value = num * 1f / StaticData.GetData<HeroLevelExpObj>(heroData.GetLevelId()).exp_now;
        this._exp_lab.text = string.Concat(new object[]
        {
            num,
            "/",
            StaticData.GetData<HeroLevelExpObj>(heroData.GetLevelId()).exp_now
        });
    }
}
