namespace game.common
{
    public static class BagEnum
    {
        /// <summary>
        /// ItemObj.type_big values. Currency is 5: its frame comes from the resource table, not item_frame
        /// (UITrialOpenBoxView.GetItemQuiltyId), and the bag leaves it out (BagClassifyData).
        /// </summary>
        public enum EItemBigType
        {
            ECURRENCY = 5,
        }
    }
}
