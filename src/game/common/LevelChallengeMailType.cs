namespace game.common
{
    /// <summary>
    /// States of a challenge letter (UIChallengeLetterModel.State, an int). The sources give 0 for
    /// a new letter and 4 for the one whose completed stamp plays, which is taken as the finished
    /// state; the others are numbered in one order.
    /// </summary>
    public static class LevelChallengeMailType
    {
        public const int CHALLENGELETTERACCEPT = 1;
        public const int CHALLENGELETTERSPECIALFINISH = 2;
        public const int CHALLENGELETTERREWARD = 3;
        public const int CHALLENGELETTERFINISH = 4;
    }
}
