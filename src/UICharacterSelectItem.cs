/*
 * Holds the state of one selectable character tile. The Image on the same object takes pointer
 * input, and three transforms assigned from outside are shown or hidden by their setters. Dispose
 * marks the ID as -1 and destroys those three objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICharacterSelectItem : MonoBehaviour
{
    /// <summary>
    /// Dispose sets this back to -1.
    /// </summary>
    public int CharacterID{ get; set; }

    public Transform ItemSelectEffect { get; set; }

    public Transform ItemConfirmEffect { get; set; }

    public Transform Mask { get; set; }

    private Image _itemImage;

    private void Awake()
    {
        _itemImage = GetComponent<Image>();
    }

    public void SetRaycastTarget(bool value)
    {
        // With raycastTarget off, the tile's Image no longer receives clicks or other pointer
        // events.
        _itemImage.raycastTarget = value;
    }

    public void SetMask(bool value)
    {
        Mask.gameObject.SetActive(value);
    }

    public void SetConfirmEffect(bool value)
    {
        ItemConfirmEffect.gameObject.SetActive(value);
    }

    public void SetSelectEffect(bool value1)
    {
        ItemSelectEffect.gameObject.SetActive(value1);
    }


    public void SetImage(string path)
    {
        
    }

    public void Dispose()
    {
        CharacterID = -1;
        GameObject.Destroy(ItemSelectEffect.gameObject);
        GameObject.Destroy(ItemConfirmEffect.gameObject);
        GameObject.Destroy(Mask.gameObject);
    }
}
