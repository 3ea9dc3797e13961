/*
 * Fills one fate entry with its text and shows its active or inactive state from
 * HeroFateDataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using game.data;
using jalvonia.game.common.manager;

public class JiBanItem : MonoBehaviour
{
    [UIChild("Text_equip_yf1")]
    public Text _text;
    [UIChild("Panel_yf1_wjh")]
    public GameObject _hide_obj;
    [UIChild("Panel_yf1_jh")]
    public GameObject _show_obj;
    [UIChild("eff_UI_Panel_equip_yf")]
    public GameObject _animatorFateEffectArray;

    public JiBanItem()
    {
    }

    private void Awake()
    {
        this.InitAllChildren();
    }

    public void SetInfo(string text, int fate)
    {
        this._text.text = text;
        // The flag drives the shown panel and the effect, and the hidden panel gets its inverse,
        // so exactly one panel is active.
        bool flag = HeroFateDataManager.Instance.IsFateFinish(fate);
        this._show_obj.SetActive(flag);
        this._hide_obj.SetActive(!flag);
        this._animatorFateEffectArray.SetActive(flag);
    }
}
