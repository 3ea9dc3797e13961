namespace game.modules.chat
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum ChatMessagePrefabType
    {
        MessagePrefab_MainView_Item,
    }
}
