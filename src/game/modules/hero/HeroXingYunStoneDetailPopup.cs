/*
 * Declares an empty panel view type deriving from ViewBase.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using game.data;
using jalvonia.game.common.manager;

namespace game.modules.hero
{
    public class HeroXingYunStoneDetailPopup : ViewBase
    {


    }

}
