/*
 * Renders one unlock-condition row from a LockData. A met condition shows the finish image in
 * green with the count hidden; an unmet one shows red text plus a "current/max" count.
 */
using AssemblyCSharp;
using game.modules.materialArtStudy;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;

public class UIMartialArtLockItem : MonoBehaviour
{
    [UIChildAttribute("Image_ywc1")]
    private GameObject _finishImage;

    [UIChildAttribute("Text_1")] 
    private Text _contentText;

    [UIChildAttribute("Text_value_1")] 
    private Text _valueText;

    // Use this for initialization
    void Awake()
    {
        this.InitAllChildren();
    }

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }

    public void SetData(LockData data)
    {
        // Reaching the target exactly counts as met: curNum 3 with MaxNum 3 takes this branch and
        // shows no count, while 2 of 3 shows "2/3" in red.
        if (data.curNum >= data.MaxNum)
        {
            _finishImage.gameObject.SetActive(true);
            _valueText.color = ColorConst.EnoughGreen;
            _contentText.color = ColorConst.EnoughGreen;
            _valueText.gameObject.SetActive(false);
        }
        else
        {
            _finishImage.gameObject.SetActive(false);
            _valueText.color = ColorConst.LackRed;
            _contentText.color = ColorConst.LackRed;
            _valueText.gameObject.SetActive(true);
            _valueText.text = string.Format("{0}/{1}", data.curNum, data.MaxNum);
        }

        _contentText.text = data.content;
    }

}
