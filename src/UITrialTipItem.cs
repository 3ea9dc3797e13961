/*
 * Fills one trial buff row with the localized name, the value text and an icon looked up in the
 * attribute type config by the buff type; when no config row exists, the icon image is left as it
 * was.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using game.modules;

public class UITrialTipItem : MonoBehaviour
{
    [SerializeField] private Text _buffName;
    [SerializeField] private Text _buffValue;
    [SerializeField] private Image _Icon;
   
    void Start()
    {
        
    }
    public void SetData(TrialBuffData data)
    {
        _buffName.text = TextCsv.Load(data.name);
        _buffValue.text = data.addValue;
        AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>((int)data.type);
        if (attributeTypeConfigObj != null)
        {
            TextureUtil.SetImageWithPng(_Icon.gameObject, attributeTypeConfigObj.value_icon, GameUIPath.Common);
        }

    }
}
