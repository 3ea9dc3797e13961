/*
 * Marks one reward tier on the activity panel. Its index, set on the component, selects the tier
 * in GuildHappyShopProxy. Awake shows the tier's score threshold, and Open switches among closed,
 * open, and closed-with-effect images.
 */
using Assets.Scripts.lib.superList;
using game.modules.guild;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class TagIndexItem : MonoBehaviour
{
    public int index;

    [UIChild("Image_gift_normal")]
    public UnityEngine.GameObject close_go;

    [UIChild("Image_gift_open")]
    public UnityEngine.GameObject open_go;

    [UIChild("eff_UIVIPPrefab_libao")]
    public UnityEngine.GameObject rech_go;

    [UIChild("Text_num")]
    public Text _text_num;
    private void Awake()
    {
        this.InitAllChildren();
        // The threshold is read once at Awake; if the proxy has no matching tier then, the text
        // stays empty.
        var info = GuildHappyShopProxy.Instance.FindAwradInfoByIndex(index);
        if (info != null)
        {
            _text_num.text = info.right.ToString();
        }
        else
        {
            _text_num.text = string.Empty;
        }
    }

    public void Open(DynamicAwardState award_staet)
    {
        // Claimed shows the open image, reached but unclaimed shows the closed image with the
        // effect, and any other state shows only the closed image.
        if (award_staet == DynamicAwardState.DynamicAward_has_get)
        {
            close_go.SetActive(false);
            open_go.SetActive(true);
            rech_go.SetActive(false);
        }
        else if (award_staet == DynamicAwardState.DynamicAward_not_get)
        {
            close_go.SetActive(true);
            open_go.SetActive(false);
            rech_go.SetActive(true);
        }
        else
        {
            close_go.SetActive(true);
            open_go.SetActive(false);
            rech_go.SetActive(false);
        }
    }
}
