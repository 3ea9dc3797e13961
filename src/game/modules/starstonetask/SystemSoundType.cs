namespace game.modules.starstonetask
{
    /// <summary>
    /// SoundObj ids passed to SoundPlay.PlayEffectByID (51 is the common button sound).
    /// </summary>
    public enum SystemSoundType
    {
        BUTTON_CLICK = 51,
    }
}
