/*
 * Input for HeroRebirthInfoView: the rebirth type, the hero, and two callbacks run after a
 * successful rebirth.
 */
using jalvonia.game.common.ui.model;
using game.data;
using System;
using MsgPb;

namespace game.modules.herorebirth
{
    public class HeroRebirthInfoViewModel:PanelModelBase
    {
         public RebirthEnum Rebirth;
         public HeroData heroData;
         public Action CallBack;
        public Action<RetBorn> SuccBack;
    }
}
