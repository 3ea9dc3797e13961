/*
 * Plain attribute records. ExclusiveProperty holds a type with two numbers and a flag, and
 * EquipProperty holds a type with one summed value.
 */
using jalvonia.game.common.manager;
using game.common;
using System;

namespace game.modules.equip
{
    public class ExclusiveProperty
    {
        public ExclusiveProperty()
        { }
        public AttributeType Type { get; set; }

        /// <summary>
        /// GetEquipProperty reads Value1 as a percent of the hero's base attribute and Value2 as a
        /// flat amount added on top.
        /// </summary>
        public float Value1 { get; set; }

        public float Value2 { get; set; }

        public bool isValue { get; set; }
    }
    public class EquipProperty
    {
        public EquipProperty()
        { }
        public AttributeType Type { get; set; }

        public double Value { get; set; }
    }
}
