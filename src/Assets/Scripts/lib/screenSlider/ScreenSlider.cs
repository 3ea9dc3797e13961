namespace Assets.Scripts.lib.screenSlider
{
    /// <summary>
    /// The switch of the main screen's swipe; guides turn it off while they run.
    /// </summary>
    public class ScreenSlider
    {
        private static ScreenSlider _Instance;

        public bool isOpen = true;

        public static ScreenSlider Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ScreenSlider();
                }
                return _Instance;
            }
        }
    }
}
