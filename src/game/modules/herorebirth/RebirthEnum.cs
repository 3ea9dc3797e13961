using UnityEngine;

namespace game.modules.herorebirth
{
    /// <summary>
    /// What a rebirth returns or resets, numbered 1 to 7; 0 is unused.
    /// </summary>
    public enum RebirthEnum
    {
        Quality = 1,            //品质
        Gene = 2,               //基因
        Level = 3,              //等级
        Equip = 4,              //装备
        Medal = 5,              //勋章
        Notebook = 6,           //笔记
        Awaken = 7,             //觉醒
    }
}
