/*
 * Panel data for UIChallengeLetterInfo. Content holds the title and body split by a full-width
 * colon, BgScale is in thousandths, and State chooses the layout and whether the award can be
 * claimed.
 */
using jalvonia.game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using UnityEngine;

namespace game.modules.campaign.challengeletter
{
    public class UIChallengeLetterModel : PanelModelBase
    {
        public string Content;
        public string BgName;
        public int BgScale;
        public int State;
        public int MissId;
        public ItemData Award;
        public System.Action CloseCallBack;
        public int _chapterId;
    }
}
