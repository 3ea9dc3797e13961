/*
 * Shows one chosen-character slot. Awake finds the hero head image and the profession image among
 * the direct children. The Set methods load PNG sprites into them from two different icon folders,
 * and InitChoosenItem blanks both. ChoosenEffect is assigned from outside and is toggled or
 * destroyed here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICharacterChoosenItem : MonoBehaviour {
    public Transform ChoosenEffect { get; set; }

    private Image _choosenHeadImage;

    private Image _choosenProfessionImage;

    private void Awake()
    {
        _choosenHeadImage = transform.Find("Image_CharacterSelect_haschoosen_hero_icon").GetComponent<Image>();
        _choosenProfessionImage = transform.Find("Image_CharacterSelect_haschoosen_hero_zy").GetComponent<Image>();
    }

    public void SetChoosenProfessionImage(string path)
    {
        TextureUtil.SetImageWithPng(_choosenProfessionImage.gameObject, path, game.modules.GameUIPath.Common);

    }

    public void SetChoosenHeadImage(string path)
    {
        TextureUtil.SetImageWithPng(_choosenHeadImage.gameObject, path, game.modules.GameUIPath.GoodsIcon);
    }




    public void InitChoosenItem()
    {
        _choosenHeadImage.sprite = null;
        // Zero alpha stops an Image with no sprite from drawing a plain white rectangle while the
        // slot is empty.
        _choosenHeadImage.color = new Color(1, 1, 1, 0);

        _choosenProfessionImage.sprite = null;
        _choosenProfessionImage.color = new Color(1, 1, 1, 0);
    }

    public void ShowChoosenEffect(bool value)
    {
        ChoosenEffect.gameObject.SetActive(value);
    }

    public void Dispose()
    {
        // Only the effect object is destroyed, not this slot. ChoosenEffect must be assigned
        // before this or ShowChoosenEffect is called.
        GameObject.Destroy(ChoosenEffect.gameObject);
    }
}
