/*
 * Shows the result of an equipment upgrade, with the equipment before and after side by side. Open
 * takes an EquipDialogModel, sets the names and up to two property rows right away, and loads an
 * item prefab whose two clones show the two equipment states once it arrives. Back plays the
 * "revert" animation, blocks both raycast systems for 0.1 seconds and then closes the view. Close
 * can restart the guide when the guide is at a certain step.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;

namespace game.modules.equip
{
    public class UpgradeDialog : ViewBase
    {
        private UIEquipItem m_equipBefore;
        private UIEquipItem m_equipNow;

        /// <summary>
        /// m_animator and m_btnContinue are both bound to "this", so the click listener sits on the
        /// same object that plays the open and close animations.
        /// </summary>
        [UIChild("this")]
        private Animator m_animator;

        [UIChild("equip_1")]
        private Transform m_equipBeforeTrans;
        [UIChild("equip_2")]
        private Transform m_equipNowTrans;

        [UIChild("text_name_1")]
        private Text m_textNameBefore;
        [UIChild("text_name_2")]
        private Text m_textNameNow;

        [UIChild("text_property")]
        private Text m_textProperty1;
        [UIChild("text_property_value_1")]
        private Text m_textPropertyValueBefore1;
        [UIChild("text_property_value_2")]
        private Text m_textPropertyValueNow1;

        [UIChild("comp_property2")]
        private GameObject m_compProperty2;
        [UIChild("text_property_2")]
        private Text m_textProperty2;
        [UIChild("text_property_value_1_2")]
        private Text m_textPropertyValueBefore2;
        [UIChild("text_property_value_2_2")]
        private Text m_textPropertyValueNow2;


        [UIChild("this")]
        private GameObject m_btnContinue;

        private EquipDialogModel m_model;

        #region 🌵 Unity Events

        protected void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnContinue).onClick = OnBtnContinueClicked;
        }

        #endregion 🌵 Unity Events

        #region Creator
        /// <summary>
        /// Each clone is reparented and then has its local scale reset to one and its local
        /// position to zero, so it sits at the slot's origin whatever transform the prefab or the
        /// reparenting left on it.
        /// </summary>
        private UIEquipItem CreateItem(UIEquipItem model, Transform parent)
        {
            var item = Object.Instantiate(model);
            item.transform.SetParent(parent);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            return item;
        }
        #endregion Creator

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as EquipDialogModel;
            m_animator.SetTrigger("forward");

            const string path = "Assets/Prefabs/GUI/UIEquipPrefabNewNew.prefab";
            // The item clones are made inside this callback, while the texts below are set right
            // away. The callback reads the m_model field when it runs, so it fills the clones from
            // the latest model.
            GameObjectFactory.Instance.GetGameObject(path, go =>
            {
                var equipItem = go.GetComponent<UIEquipItem>();
                m_equipBefore = CreateItem(equipItem, m_equipBeforeTrans);
                m_equipNow = CreateItem(equipItem, m_equipNowTrans);

                m_equipBefore.SetData(m_model.EquipBefore);
                m_equipNow.SetData(m_model.EquipNow);
            });

            // The attribute names come from EquipNow, while the number of rows depends on
            // EquipBefore.
            m_textProperty1.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)m_model.EquipNow.EquipObj.attribute_type[0]);
            m_textNameBefore.text = EquipCommonUse.GetEquipNameWithStar(m_model.EquipBefore);
            m_textNameNow.text = EquipCommonUse.GetEquipNameWithStar(m_model.EquipNow);
            var number = EquipTools.GetNomalEquipProperty(m_model.EquipBefore, m_model.EquipBefore.Level, 0);
            var number2 = EquipTools.GetNomalEquipProperty(m_model.EquipNow, m_model.EquipNow.Level, 0);
            // Weapon, clothes and shoes show whole numbers, cut off by the int cast, so 123.7
            // becomes "123". Medals and manuals round to one decimal with "%", so 12.345 gives
            // Mathf.Round(123.45) = 123, then 12.3%. Any other type leaves these texts as they
            // were.
            switch (m_model.EquipBefore.Type)
            {
                case EEquipType.Weapon:
                case EEquipType.Clouthes:
                case EEquipType.Shoe:
                    m_textPropertyValueBefore1.text = ((int)number).ToString();
                    m_textPropertyValueNow1.text = ((int)number2).ToString();
                    break;
                case EEquipType.Medal:
                case EEquipType.Manual:
                    m_textPropertyValueBefore1.text = Mathf.Round(number * 10) / 10 + "%";
                    m_textPropertyValueNow1.text = Mathf.Round(number2 * 10) / 10 + "%";
                    break;
            }

            // The second row appears only when EquipBefore has more than one property; the same
            // per-type formatting then applies to index 1.
            var needTwoLine = EquipCommonUse.GetEquipPropertyLenth(m_model.EquipBefore) > 1;
            m_compProperty2.SetActive(needTwoLine);

            if (needTwoLine)
            {
                m_textProperty2.text = EquipCommonUse.GetShowAttributeName((EEquipAttributeType)m_model.EquipNow.EquipObj.attribute_type[1]);
                number = EquipTools.GetNomalEquipProperty(m_model.EquipBefore, m_model.EquipBefore.Level, 1);
                number2 = EquipTools.GetNomalEquipProperty(m_model.EquipNow, m_model.EquipNow.Level, 1);
                switch (m_model.EquipBefore.Type)
                {
                    case EEquipType.Weapon:
                    case EEquipType.Clouthes:
                    case EEquipType.Shoe:
                        m_textPropertyValueBefore2.text = ((int)number).ToString();
                        m_textPropertyValueNow2.text = ((int)number2).ToString();
                        break;
                    case EEquipType.Medal:
                    case EEquipType.Manual:
                        m_textPropertyValueBefore2.text = Mathf.Round(number * 10) / 10 + "%";
                        m_textPropertyValueNow2.text = Mathf.Round(number2 * 10) / 10 + "%";
                        break;
                }
            }
        }

        public override void Close()
        {
            base.Close();
            // After the base close, a running guide at this step gets a "RestartGuide" event sent
            // to the guide's own object.
            if (Guide.isStart && Guide.Instance.nowIndex == 10904)
            {
                var superEvent = new SuperEvent("RestartGuide");
                SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, superEvent);
            }
        }

        public override void Back()
        {
            // Both raycast systems are turned off under the same tag and turned on again after 0.1
            // seconds. This blocks input while the "revert" animation starts, and only then does
            // base.Back run.
            m_animator.SetTrigger("revert");
            SuperGraphicRaycast.SetIsOpen(false, "UpgradeDialog->Back");
            SuperRaycast.SetIsOpen(false, "UpgradeDialog->Back");

            SuperTween.Instance.DelayCall(0.1f, () =>
            {
                SuperGraphicRaycast.SetIsOpen(true, "UpgradeDialog->Back");
                SuperRaycast.SetIsOpen(true, "UpgradeDialog->Back");
                base.Back();
            });
        }

        /// <summary>
        /// The continue click goes through Back, so it gets the same animation and input blocking.
        /// </summary>
        private void OnBtnContinueClicked(GameObject obj)
        {
            Back();
        }
    }
}
