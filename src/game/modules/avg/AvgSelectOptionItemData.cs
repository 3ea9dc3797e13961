/*
 * Carries one choice's index, text and click callback, which are set once in the constructor; only
 * IsGuide stays publicly writable, and it starts false.
 */
using System;

namespace game.modules.avg
{
    public class AvgSelectOptionItemData
    {
        public int index { get; protected set; }

        public string text { get; protected set; }

        public Action<int> clickHandle { get; protected set; }

        public bool IsGuide;

        public AvgSelectOptionItemData(int index, string text, Action<int> clickHandle)
        {
            this.index = index;
            this.text = text;
            this.clickHandle = clickHandle;
            this.IsGuide = false;
        }
    }
}
