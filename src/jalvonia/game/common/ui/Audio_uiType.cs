namespace jalvonia.game.common.ui
{
    /// <summary>
    /// Sound table (SoundObj) ids of UI sounds, played through SoundPlay.PlayEffectByID.
    /// </summary>
    public enum Audio_uiType
    {
        BTN_Commit = 51,
    }
}
