/*
 * Implementers expose a readable and writable module path string as m_modulePath.
 */
using game.common;

namespace game.modules
{
    public interface IGameUIPath
    {
        string m_modulePath { get; set; }
    }
}
