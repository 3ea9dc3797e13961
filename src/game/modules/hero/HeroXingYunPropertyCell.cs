/*
 * Defines a property id/value pair and a list cell that shows it. The cell looks up the attribute
 * config by id for a localized name and a value text formatted by GetPropertyText.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.data;
using game.common;

using utils;


namespace game.modules.hero
{
    public class PropertyCellObj
    {
        public int ID;
        /// <summary>
        /// Raw value, passed with the attribute config to HeroXingYunStoneExtension.GetPropertyText
        /// for display.
        /// </summary>
        public float Val;
    }

    public class HeroXingYunPropertyCell : SuperListCell
    {

        [UIChild("Text_sx")]
        public Text Name;
        [UIChild("Text_sx_num")]
        public Text Value;

        private PropertyCellObj Data;
        /// <summary>
        /// Until Start runs, Refresh does nothing; Start then draws whatever SetData stored.
        /// </summary>
        private bool Started;
        // Use this for initialization
        void Awake()
        {
            this.InitAllChildren();

        }

        void Start()
        {
            Started = true;
            Refresh();
        }

        public override bool SetData(object _data)
        {
            // Data that is not a PropertyCellObj becomes null, so the cell keeps its previous
            // texts.
            Data = _data as PropertyCellObj;
            Refresh();
            return base.SetData(_data);
        }

        void Refresh()
        {
            if (Data != null && Started)
            {
                // ID must match an AttributeTypeConfigObj entry, since its fields are read without
                // a null check.
                AttributeTypeConfigObj attributeObj = StaticData.GetData<AttributeTypeConfigObj>(Data.ID);
                Value.text = HeroXingYunStoneExtension.GetPropertyText(attributeObj, Data.Val);
                Name.text = TextCsv.Load(attributeObj.attribute_text);
            }
        }
    }
}
