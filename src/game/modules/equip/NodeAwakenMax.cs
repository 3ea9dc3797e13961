/*
 * Panel for equipment at maximum awakening: an item icon, the coloured name, the star row's wakeup
 * hint, and one or two stat lines. Awake loads the item prefab. SetData always stores the data but
 * fills the UI only after that load has finished. The load callback then replays SetData with the
 * stored data, so SetData works whether it is called before or after the load.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using game.common;


namespace game.modules.equip
{
    public class NodeAwakenMax : MonoBehaviour, INodeUpgradeBase
    {
        /// <summary>
        /// Kept so the prefab-load callback in Awake can apply data that arrived before the icon
        /// existed.
        /// </summary>
        EquipData m_equipData;

        #region child
        [UIChild("Text_equip_exclusive_max_hint")]
        Text m_textContent;

        [UIChild("Text_name")]
        Text m_textEquipName;

        [UIChild("Text_equip")]
        Text m_textAttribute1;

        [UIChild("Text_equip_2")]
        Text m_textAttribute2;

        UIEquipItem m_equipItem;

        [UIChild("equip_icon")]
        Transform m_equipTrans; 
        #endregion

        /// <summary>
        /// Set only inside the prefab-load callback. While it is false, m_equipItem is null and
        /// SetData just stores the data.
        /// </summary>
        bool started;
        #region interface
        public void Active(bool isActive)
        {
            gameObject.SetActive(isActive);
        }
        public void SetData(EquipData equipData)
        {
            m_equipData = equipData;
            if (!started)
                return;
            m_equipItem.SetData(equipData);
            m_textEquipName.text = EquipCommonUse.GetEquipNameWithColor(equipData);
            EquipmentStarObj equipStarData = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            m_textContent.text = TextCsv.Load(equipStarData.wakeup_ui);
            // Both stat lines are cleared first. A non-exclusive item with a single stat therefore
            // shows an empty, but active, second line.
            m_textAttribute1.text = string.Empty;
            m_textAttribute2.text = string.Empty;
            if (equipData.Type == EEquipType.Exclusive)
            {
                m_textAttribute1.text = EquipCommonUse.GetShowNewExclusivePropety(equipData,true);
                // The second stat is hidden for exclusive equipment and shown again for other
                // types below.
                m_textAttribute2.gameObject.SetActive(false);
            }
            else
            {
                m_textAttribute2.gameObject.SetActive(true);
                // The third argument is false for medal and manual and true for all other types.
                // This is the same split that AwakenDialog uses between percent and whole-number
                // display.
                m_textAttribute1.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)equipData.EquipObj.attribute_type[0],
                    EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 0), equipData.Type == EEquipType.Medal || equipData.Type == EEquipType.Manual ? false : true);
                if (EquipCommonUse.GetEquipPropertyLenth(equipData) > 1)
                {
                    m_textAttribute2.text = EquipCommonUse.GetShowAttributeValue((EEquipAttributeType)equipData.EquipObj.attribute_type[1],
                        EquipTools.GetNomalEquipProperty(equipData, equipData.Level, 1), equipData.Type == EEquipType.Medal || equipData.Type == EEquipType.Manual ? false : true);
                }
            }
        }
        #endregion

        #region cycle
        void Awake()
        {
            this.InitAllChildren();

            // The loaded instance is reparented directly under the icon holder, with scale reset
            // to one and position to zero.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipPrefabNewNew.prefab", item =>
            {   

                started = true;
                m_equipItem = item.GetComponent<UIEquipItem>();
                m_equipItem.transform.SetParent(m_equipTrans);
                m_equipItem.transform.localScale = Vector3.one;
                m_equipItem.transform.localPosition = Vector3.zero;
                if (m_equipData != null)
                {
                    SetData(m_equipData);
                }
            } ,true);

        } 
        #endregion
    }

}
