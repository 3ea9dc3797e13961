/*
 * Plain data holder pairing a canEnter flag with an integer lastTime.
 */
namespace game.modules.album
{
    public class AlbumOpenData
    {
        public bool canEnter;

        public int lastTime;
        
    }
}
