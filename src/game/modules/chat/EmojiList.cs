/*
 * Fills an emoji picker panel with EmojiUnit buttons, either one per bracketed token found in the
 * "emoji" text resource or from the units already placed under it. Every unit's click is routed
 * through EmojiClicked, which plays a sound, passes the token to OnClickEmoji and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using UnityEngine.UI;

namespace game.modules.chat
{
    public class EmojiList : MonoBehaviour
    {
        [SerializeField, Header("是否自动创建表情")]
        private bool isAutoCreatEmojiUnit = false;
        public System.Action<string> OnClickEmoji;
        public GameObject emojiUnitPrefab;
        private List<EmojiUnit> _allEmojiUnit;

        void Awake()
        {
            _allEmojiUnit = new List<EmojiUnit>();
            if (isAutoCreatEmojiUnit)
            {
                TextAsset ta = Resources.Load<TextAsset>("emoji");
                // Each bracketed letter-and-digit token becomes its own unit in the order it
                // appears, so a token repeated in the resource produces a repeated button.
                MatchCollection matches = Regex.Matches(ta.text, @"\[[a-zA-Z0-9]+\]");
                for (int i = 0; i < matches.Count; i++)
                {
                    CreatEmojiUnit(matches[i].Value);
                }
            }
            else
            {
                EmojiUnit[] list = GetComponentsInChildren<EmojiUnit>();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i].onClicked = EmojiClicked;
                    _allEmojiUnit.Add(list[i]);
                }
            }
        }

        private void CreatEmojiUnit(string data)
        {
            GameObject go = GameObject.Instantiate(emojiUnitPrefab);
            go.transform.SetParent(transform, false);
            EmojiUnit emojiUnit = go.GetComponent<EmojiUnit>();
            emojiUnit.Init(data);
            emojiUnit.onClicked = EmojiClicked;
            _allEmojiUnit.Add(emojiUnit);
        }

        private void EmojiClicked(string data)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (OnClickEmoji != null)
                OnClickEmoji(data);

            // The panel hides itself after every pick, so the caller has to reactivate it to pick
            // again.
            gameObject.SetActive(false);
        }
    }
}
