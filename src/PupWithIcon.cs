/*
 * Shows a tip made of an icon and one or two lines of text, then destroys itself when its effect
 * ends. Awake binds the children and listens to the effect trigger. Setup moves the object under
 * the top pop-up layer, fills both texts, starts the icon load and hides the object. Play shows it
 * again, and the end callback raises OnTipsWithIconPlayComplete before the object is destroyed.
 */
using game.common.effect;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;

public class PupWithIcon : MonoBehaviour
{
    public delegate void DOnTipsWithIconPlayComplete();
    public event DOnTipsWithIconPlayComplete OnTipsWithIconPlayComplete;

    [UIChild("Text_vit_num")]
    private Text m_textFinalContent;
    [UIChild("Text_vit_num2")]
    private Text m_textFirstContent;
    [UIChild("Image_vit")]
    private Image m_imgIcon;
    [UIChild("mian")]
    private UIEffectTrigger m_effectTrigger;

    private int m_standardWidth = 50;

    public void Setup(string finalContent,
        string iconName,
        string iconPath,
        string firstContent = ""
        )
    {
        Transform top = DOALayerManager.Instance.TopPopLayer.GetComponent<Transform>();
        transform.SetParent(top);
        transform.position = top.position;
        transform.SetAsLastSibling();
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        m_textFinalContent.text = finalContent;
        m_textFirstContent.text = firstContent;
        // The icon is set to its native size only when the load callback runs. Because
        // firstContent defaults to an empty string, the second text stays blank unless a value is
        // given.
        TextureUtil.SetPngWithNameAndPath(m_imgIcon.gameObject, iconName, iconPath, () => 
        {
            SetImageSize(m_imgIcon);
        });
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 把图片显示为原始大小
    /// </summary>
    private void SetImageSize(Image iamge)
    {
        m_imgIcon.SetNativeSize();
    }

    public void Play()
    {
        gameObject.SetActive(true);
    }

    void Awake()
    {
        this.InitAllChildren();
        m_effectTrigger.OnAnimationPlayEnd += OnAnimationPlayEndCallback;
    }

    private void OnAnimationPlayEndCallback()
    {
        if (OnTipsWithIconPlayComplete != null) OnTipsWithIconPlayComplete();
        DestroyObject(gameObject);
    }
}
