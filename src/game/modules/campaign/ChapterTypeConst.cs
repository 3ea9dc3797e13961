/*
 * Holds one event-name constant for chapter selection, and its value includes the class name.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.campaign
{
    public class ChapterTypeConst
    {
        public const string SelectCapter = "ChapterTypeConst SelectCapter";

    }
}
