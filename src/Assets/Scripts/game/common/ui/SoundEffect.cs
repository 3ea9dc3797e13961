namespace Assets.Scripts.game.common.ui
{
    /// <summary>
    /// Sound table (SoundObj) ids of the sign-in sounds, played through SoundPlay.PlayEffectByID.
    /// </summary>
    public enum SoundEffect
    {
        SignCommonClick = 51,
        SignSingleClick = 52,
    }
}
