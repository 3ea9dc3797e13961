namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Sound table (SoundObj) ids of the two general button clicks.
    /// </summary>
    public enum SoundOpen
    {
        Button_General_A = 51,
        Button_General_B = 52,
    }
}
