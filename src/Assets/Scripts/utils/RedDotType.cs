namespace Assets.Scripts.utils
{
    /// <summary>
    /// Kinds of dot; the value is the index of the dot's prefab path in RedDotCreater.
    /// </summary>
    public enum RedDotType
    {
        NormalRed = 0,
        NormalGreen = 1,
    }
}
