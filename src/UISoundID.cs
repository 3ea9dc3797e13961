/// <summary>
/// Sound table (SoundObj) ids of the common UI sounds, played through SoundPlay.PlayEffectByID (51 is the common button sound).
/// </summary>
public enum UISoundID
{
    CommonButton = 51,
}
