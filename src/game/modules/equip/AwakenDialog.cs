/*
 * Shows an equipment item's stats before and after awakening, side by side. Open takes an
 * EquipDialogModel with the two equipment states and plays the "forward" trigger. It loads the
 * item prefab and puts a copy in each slot, then fills the names and up to two stat rows according
 * to the equipment type. When the awakened item has a fate entry, it also fills the fate panel.
 * Back plays "revert" and calls base.Back only after a short pause with raycasting off. Close
 * destroys the two item copies that Open made.
 */
using DG.Tweening;
using UnityEngine;
using game.common;
using game.common.ui.events;
using UnityEngine.UI;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui;
using game.modules.guild;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;

namespace game.modules.equip
{
    public class AwakenDialog : ViewBase
    {
        /// <summary>
        /// Item copies made inside Open's prefab-load callback and destroyed in Close; both stay
        /// null until that callback has run.
        /// </summary>
        UIEquipItem m_equipBefore;
        UIEquipItem m_equipNow;

        #region Child
        /// <summary>
        /// The animator and the close-click target below both bind to the same "this" key.
        /// </summary>
        [UIChild("this")]
        Animator m_animator;

        [UIChild("comp_attr")]
        GameObject m_attr1;
        [UIChild("text_property")]
        Text m_attrText1;
        [UIChild("Text_equip_up_awaken_high_num1")]
        Text m_textBefore1;
        [UIChild("Text_equip_up_awaken_high_num2")]
        Text m_textNow1;

        [UIChild("comp_attr_2")]
        GameObject m_attr2;
        [UIChild("text_property_2")]
        Text m_attrText2;
        [UIChild("Text_equip_up_awaken_high_num1_2")]
        Text m_textBefore2;
        [UIChild("Text_equip_up_awaken_high_num2_2")]
        Text m_textNow2;

        [UIChild("equip_1")]
        Transform m_equipBeforePos;
        [UIChild("equip_2")]
        Transform m_equipNowPos;

        [UIChild("text_name_1")]
        Text m_textBeforeName;
        [UIChild("text_name_2")]
        Text m_textNowName;


        [UIChild("Panel_desc")]
        GameObject m_objDesc;
        [UIChild("Text_desc")]
        Text m_textDesc;
        [UIChild("Text_desc_name")]
        Text m_textFateName;

        [UIChild("this")]
        GameObject m_btnClose; 
        #endregion
        EquipDialogModel m_model;
        #region cycle
        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }

        /// <summary>
        /// Copies the object that carries the given component and parents it under the slot. Scale
        /// is reset to one and local position to zero, so each copy sits at its slot's origin
        /// whatever transform the prefab had.
        /// </summary>
        UIEquipItem CreateItem(UIEquipItem model,Transform parent)
        {
            var obj = GameObject.Instantiate(model);
            obj.transform.SetParent(parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            return obj;
        }
        #endregion

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            m_model = model as EquipDialogModel;
            m_animator.SetTrigger("forward");

            // The two copies and their SetData calls happen only inside this callback. The code
            // below does not touch them.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipPrefabNewNew.prefab", (go) =>{
                var prefab = go.GetComponent<UIEquipItem>();
                m_equipBefore = CreateItem(prefab, m_equipBeforePos);
                m_equipNow = CreateItem(prefab, m_equipNowPos);
                 m_equipBefore.SetData(m_model.EquipBefore);
                m_equipNow.SetData(m_model.EquipNow);
            },false);


            m_textBeforeName.text = EquipCommonUse.GetEquipNameWithStar(m_model.EquipBefore);
            m_textNowName.text = EquipCommonUse.GetEquipNameWithStar(m_model.EquipNow);

            // Number of stat entries on the awakened item. The second stat row is shown only when
            // there are two or more; with one entry it is hidden.
            var num = EquipCommonUse.GetEquipPropertyLenth(m_model.EquipNow);

            bool twoLine = num > 1;


            // Weapon, clothes and shoes show whole numbers: the int cast drops the fraction, so
            // 152.7 becomes "152". Medal and manual show the raw value with "%". Exclusive items
            // have their own path. Other types hit no case and leave both rows as they already
            // were. Stat names always come from the pre-awaken item's attribute_type, at index 0
            // or 1.
            switch (m_model.EquipNow.Type)
            {
                case EEquipType.Weapon:
                case EEquipType.Clouthes:
                case EEquipType.Shoe:
                    {
                        m_attr1.SetActive(true);
                        m_attr2.SetActive(twoLine);
                        m_attrText1.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)m_model.EquipBefore.EquipObj.attribute_type[0]);
                        m_textBefore1.text = ((int)EquipTools.GetNomalEquipProperty(m_model.EquipBefore, m_model.EquipBefore.Level, 0)).ToString();
                        m_textNow1.text = ((int)EquipTools.GetNomalEquipProperty(m_model.EquipNow, m_model.EquipNow.Level, 0)).ToString();
                        if (twoLine)
                        {
                            m_attrText2.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)m_model.EquipBefore.EquipObj.attribute_type[1]);
                            m_textBefore2.text = ((int)EquipTools.GetNomalEquipProperty(m_model.EquipBefore, m_model.EquipBefore.Level, 1)).ToString();
                            m_textNow2.text = ((int)EquipTools.GetNomalEquipProperty(m_model.EquipNow, m_model.EquipNow.Level, 1)).ToString();
                        }
                    }
                    break;
                case EEquipType.Medal:
                case EEquipType.Manual:
                    {
                        m_attr1.SetActive(true);
                        m_attr2.SetActive(twoLine);
                        m_attrText1.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)m_model.EquipBefore.EquipObj.attribute_type[0]);
                        m_textBefore1.text = EquipTools.GetNomalEquipProperty(m_model.EquipBefore, m_model.EquipBefore.Level, 0) + "%";
                        m_textNow1.text = EquipTools.GetNomalEquipProperty(m_model.EquipNow, m_model.EquipNow.Level, 0) + "%";
                        if (twoLine)
                        {
                            m_attrText2.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)m_model.EquipBefore.EquipObj.attribute_type[1]);
                            m_textBefore2.text = EquipTools.GetNomalEquipProperty(m_model.EquipBefore, m_model.EquipBefore.Level, 1) + "%";
                            m_textNow2.text = EquipTools.GetNomalEquipProperty(m_model.EquipNow, m_model.EquipNow.Level, 1) + "%";
                        }
                    }
                    break;
                case EEquipType.Exclusive:
                    {
                        // Exclusive items take their stat from the awakened star row's
                        // wakeup_property list. Only the last entry is used. Its first field is
                        // parsed as an attribute type id for the label. The "before" value is a
                        // fixed "0". With an empty list, row one is hidden, and row two is always
                        // hidden.
                        EquipmentStarObj equipStarObj = StaticData.GetData<EquipmentStarObj>(m_model.EquipNow.EquipStarId);
                        var propertys = GuildCommonUse.TransConfig(equipStarObj.wakeup_property);
                        var lastIndex = propertys.Count - 1;
                        m_attr1.SetActive(lastIndex > -1);
                        m_attr2.SetActive(false);
                        if (lastIndex > -1)
                        {
                            m_attrText1.text = GameTextConst.GetRoleAttributeTypeName((game.common.AttributeType)int.Parse(propertys[lastIndex][0])) + ":";
                            m_textBefore1.text = "0";
                            m_textNow1.text = EquipCommonUse.GetShowNewExclusivePropety(m_model.EquipNow,false);
                        }
                    }
                    break;
            }

            // The fate panel is shown only when the awakened star id has an entry in AllEquipFate.
            // Otherwise the method returns here, and the fate texts keep whatever they held
            // before. When it does have one, only the first fate id in the entry is read.
            m_objDesc.SetActive(StaticConfig.AllEquipFate.ContainsKey(m_model.EquipNow.EquipStarId));
            if (!StaticConfig.AllEquipFate.ContainsKey(m_model.EquipNow.EquipStarId))
                return;
            HeroFateObj fateData = StaticData.GetData<HeroFateObj>(StaticConfig.AllEquipFate[m_model.EquipNow.EquipStarId][0]);
            m_textFateName.text = TextCsv.Load(fateData.fate_name);
            // A fate with open_skill above zero uses the "wakeup_7" template: item name, star
            // count as a numeral word, and buff name. Any other fate uses "wakeup_8" with its
            // result type text and result value.
            if (fateData.open_skill > 0)
            {
                BuffObj buffData = StaticData.GetData<BuffObj>(fateData.open_skill);
                m_textDesc.text = TextCsv.Load("UI_equipment_wakeup_7", m_model.EquipBefore.EquipName,
                    EquipCommonUse.GetChineseNum(m_model.EquipNow.Star), TextCsv.Load(buffData.buff_name));
            }
            else
            {
                m_textDesc.text = TextCsv.Load("UI_equipment_wakeup_8", m_model.EquipBefore.EquipName, TextCsv.Load(fateData.fate_result_type_test), fateData.fate_result);
            }
        }

        /// <summary>
        /// Both raycasters are switched off under the same tag and switched back on after a
        /// 0.1-second delay. base.Back runs only at that point, once input has been restored. Until
        /// then, clicks on the dialog do not reach the raycasters.
        /// </summary>
        public override void Back()
        {
            m_animator.SetTrigger("revert");

            SuperGraphicRaycast.SetIsOpen(false, "AwakenDialog->Back");
            SuperRaycast.SetIsOpen(false, "AwakenDialog->Back");


            SuperTween.Instance.DelayCall(.1f, () =>
                {
                    SuperGraphicRaycast.SetIsOpen(true, "AwakenDialog->Back");
                    SuperRaycast.SetIsOpen(true, "AwakenDialog->Back");
                    base.Back();
                });


        }


        /// <summary>
        /// The item copies are destroyed after base.Close. Open creates fresh copies each time.
        /// </summary>
        public override void Close()
        {
            base.Close();
            Destroy(m_equipBefore.gameObject);
            Destroy(m_equipNow.gameObject);
        }

        #region Event Calback
        /// <summary>
        /// Routes the click through Back, so closing always gets the revert trigger and the delayed
        /// base.Back.
        /// </summary>
        void OnBtnCloseClicked(GameObject obj)
        {
            Back();
        } 
        #endregion
    }
}
