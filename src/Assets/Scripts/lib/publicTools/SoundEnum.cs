namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Sound table (SoundObj) ids played through SoundPlay.PlayEffectByID.
    /// </summary>
    public enum SoundEnum
    {
        equip_buttonClick = 51,
    }
}
