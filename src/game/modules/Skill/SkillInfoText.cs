/*
 * Shows one buff's name and description as a row in a layout, green when open and gray otherwise,
 * sizing the row to the wrapped description.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.skill
{
    public class SkillInfoText : MonoBehaviour
    {
        [UIChild("Text_name")] private Text _buffName;
        [UIChild("Text_describe")] private Text _buffDesc;

        private CanvasGroup _cg;

        private LayoutElement _le;

        private void Awake()
        {
            // Binds the UIChild-marked Text fields, then hides the row until a height has been
            // measured.
            this.InitAllChildren();
            _le = GetComponent<LayoutElement>();
            _cg = gameObject.GetComponent<CanvasGroup>();
            _cg.alpha = 0;
        }
        public void SetText(string buffName, string buffDesc, bool isOpen = true)
        {
            if(isOpen)
                _buffName.color = AssemblyCSharp.ColorConst.EnoughGreen;
            else
                _buffName.color = AssemblyCSharp.ColorConst.Gray;

            _buffName.text = buffName;
            _buffDesc.text = buffDesc;
            _cg.alpha = 0;
            SetContentHeigh();
        }
        private void SetContentHeigh()
        {
            // Rebuilds the description's layout immediately so sizeDelta reflects the new text,
            // adds 14 of padding (e.g. 86 becomes 100), then reveals the row.
            LayoutRebuilder.ForceRebuildLayoutImmediate(_buffDesc.transform as RectTransform);
            //文本高度增加14设置layoutelement
            var hh = (_buffDesc.transform as RectTransform).sizeDelta.y+14;
            _le.preferredHeight = hh;
            _cg.alpha = 1;
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
