/*
 * Empty MonoBehaviour component with no fields or behaviour of its own.
 */
using jalvonia.game.common.ui;
using game.modules.guild.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildScene
{
    public class GuildSceneButtonTips : MonoBehaviour
    {

    }
}
