/*
 * Panel model holding a hero id and a tag name. The constructors set either, both or neither,
 * leaving heroid at zero and tagName null when omitted.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.hero
{
    public class HeroViewModel : PanelModelBase
    {
        public int heroid;
        public string tagName;
        public HeroViewModel()
        {
        }
        public HeroViewModel(string tn)
        {
            tagName = tn;
        }

        public HeroViewModel(int hid,string tn)
        {
            heroid = hid;
            tagName = tn;
        }
    }
}
