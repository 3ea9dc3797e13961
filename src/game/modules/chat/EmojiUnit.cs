/*
 * Shows one emoji token as text and reports that token to its onClicked callback when the object
 * is clicked. Init relies on Awake having already set _text, which happens when Instantiate
 * creates an active prefab.
 */
using UnityEngine;
using game.modules.share;
using UnityEngine.UI;
using System;

namespace game.modules.chat
{
    public class EmojiUnit : MonoBehaviour
    {
        public string data;
        private Text _text;

        public Action<string> onClicked;

        void Awake()
        {
            PointerClickComponent.Get(gameObject).OnClick = OnClick;
            _text = GetComponent<EmojiText>();
            if (!string.IsNullOrEmpty(data))
            {
                _text.text = data;
            }
        }

        public void Init(string data)
        {
            this.data = data;
            _text.text = data;
        }

        private void OnClick(GameObject obj)
        {
            if (onClicked != null)
            {
                onClicked(data);
            }                
        }
    }
}
