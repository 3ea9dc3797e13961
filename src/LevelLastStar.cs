/// <summary>
/// Plain pair that links a level id to a star count.
/// </summary>
public class LevelLastStar
{
    public int levelId;
    public int lastStar;
}
