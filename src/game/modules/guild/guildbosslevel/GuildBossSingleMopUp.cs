/*
 * Shows one sweep result card: a title, an optional damage percent and a row of reward icons.
 * SetData resets and refills the card, fades it in and then calls its callback. PlayAction, which
 * the owning view calls afterwards, fades the reward icons in one after another and then calls its
 * own callback. Icons in m_listShowItems are reused across SetData calls.
 */
using System.Collections.Generic;
using Assets.Scripts.common.utils;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using game.common.info.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossSingleMopUp : MonoBehaviour
    {
        [UIChild("Text_list_title")]
        Text m_textTitle;

        [UIChild("Panel_text")]
        GameObject m_panelDamage;
        [UIChild("Text1_num")]
        Text m_textDamgeNum;

        [UIChild("Panel_icon")]
        Transform m_panelIcon;

        [UIChild("this")]
        CanvasGroup m_canvasGrop;

        List<ItemStruct> m_retItems = new List<ItemStruct>();
        List<BossRuleItem> m_listShowItems = new List<BossRuleItem>();
        List<ItemData> m_listData = new List<ItemData>();

        public void SetData(List<ItemStruct> award, string strTitle, double damage, System.Action callback, bool showDamage = true)
        {
            // Kept for PlayAction, which animates one icon per entry of this list.
            m_retItems = award;
            m_panelDamage.SetActive (showDamage);

            m_textDamgeNum.text = damage + "%";
            m_textTitle.text = strTitle;
            m_listData.Clear ();
            // The card and every existing icon start at alpha 0, so icons appear only through
            // PlayGoodsAction.
            m_canvasGrop.alpha = 0;
            for (int i = 0; i < m_listShowItems.Count; i++)
            {
                m_listShowItems [i].gameObject.SetActive (false);
                m_listShowItems [i].GetComponent<CanvasGroup> ().alpha = 0;
            }
            for (int i = 0; i < award.Count; i++)
            {
                ItemData itemData = new ItemData (award [i].item_id, award [i].num);
                m_listData.Add (itemData);
                // Existing icons are reused by position. Only awards beyond the current icon count
                // create new ones, which AddItem loads asynchronously.
                if (i < m_listShowItems.Count)
                {
                    m_listShowItems [i].gameObject.SetActive (true);
                    m_listShowItems [i].SetData (itemData);
                    continue;
                }
                AddItem(itemData);
            }

            SuperTween.Instance.To (0, 1, 0.3f, (value) => {
                m_canvasGrop.alpha = value;
            }, callback);
        }

        public void PlayAction(System.Action PlayCallback)
        {
            // With no awards the callback runs at once; a null callback is allowed.
            if (m_retItems.Count <= 0)
            {
                if(PlayCallback == null)
                {
                    return;
                }
                PlayCallback();
                return;
            }
            PlayGoodsAction (PlayCallback, 0);
        }

        void PlayGoodsAction(System.Action callback, int index)
        {
            if (index >= m_retItems.Count)
            {
                if (callback != null)
                {
                    callback();
                }
                return;
            }
            // Each icon fades in over 0.2 s and the next one starts when it finishes, so n awards
            // take about 0.2 s × n. The icon at each index must already exist in m_listShowItems.
            SuperTween.Instance.To (0, 1, 0.2f, (value) => {
                m_listShowItems[index].GetComponent<CanvasGroup>().alpha = value;
            }, () => {
                PlayGoodsAction(callback, index + 1);
            });
        }
        void Awake()
        {
            this.InitAllChildren();
        }

        void AddItem(ItemData data)
        {
            // The icon joins m_listShowItems only when the factory callback runs. It starts at
            // alpha 0 and 0.85 scale under the icon panel.
            GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) => {
                BossRuleItem ruleItem = go.AddComponent<BossRuleItem>();
                ruleItem.transform.SetParent (m_panelIcon);
                ruleItem.transform.localScale = Vector3.one * 0.85f;
                ruleItem.transform.localPosition = Vector3.zero;
                ruleItem.SetData (data);

                CanvasGroup canvasGrop = ruleItem.gameObject.AddComponent<CanvasGroup>();
                canvasGrop.alpha = 0;
                m_listShowItems.Add (ruleItem);
            }, true);
        }
    }
}
