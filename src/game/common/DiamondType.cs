namespace game.common
{
    /// <summary>
    /// Diamond cost site reported by PhpCountManager.DiamondCost; the sources pass the other sites as numbers (2, 3, 24-29, 32, 33, 51), these are numbered in free places.
    /// </summary>
    public static class DiamondType
    {
        public const int MULTISERVERS = 10;
    }
}
