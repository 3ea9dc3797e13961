/// <summary>
/// SoundObj ids of the common UI sounds passed to SoundPlay.PlayEffectByID.
/// </summary>
public static class SoundKey
{
    public const int UI_NORMAL_BUTTON = 51;
    public const int UI_CLOSE = 52;
}
