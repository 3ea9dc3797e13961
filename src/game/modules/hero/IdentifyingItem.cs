/*
 * Shows or hides parts of an identifying marker according to a numeric type given to SetData,
 * after Awake runs the child setup for this component.
 */
using UnityEngine;

namespace game.modules.hero {
public class IdentifyingItem : MonoBehaviour {

    [UIChild("Image_identifying_normal")]
    private GameObject Image_identifying_normal;

    [UIChild("Image_identifying_touch")]
    private GameObject Image_identifying_touch;

    public IdentifyingItem()
    {
    }

    private  void Awake()
    {
        MonBehaviourExtension.InitAllChildren(this);
    }

    public void SetData(int type)
    {
        int i = type;
        // 0 hides this whole object, 1 hides only the touch image and 2 shows it; any other value
        // changes nothing.
        switch (i) {
            case 0:
                // Cases 1 and 2 never reactivate the object once it is hidden here.
                this.gameObject.SetActive(false);
                break;
            case 1:
                this.Image_identifying_touch.SetActive(false);
                break;
            case 2:
                this.Image_identifying_touch.SetActive(true);
                break;
        }
    }
}
}
