/*
 * Contract for a spoken line: Show decides whether it plays, Index orders lines, and Says supplies
 * the text.
 */
using System;

namespace game.modules.bianqiang
{
    public interface ISays
    {
        // 是否播出[有时会根据战斗结果，判断台词是否播放]
        bool Show();

        // 先出场的台词在前面
        int Index { get; }

        // 台词
        String Says { get; }
    }
}
