namespace game.modules.bag
{
    public enum ItemUseType
    {
        /// <summary>
        /// CanNotUse is 0, so an unset value reads as not usable.
        /// </summary>
        CanNotUse = 0,//不可使用
        DirectUse = 1,//直接使用
        IndirectUse = 2//间接使用
    }
}
