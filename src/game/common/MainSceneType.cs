/*
 * Main scene kinds: nul 0 for none, mainScene 1, emBattle 2.
 */
namespace game.common
{
    public enum MainSceneType {
		nul = 0,
        mainScene = 1,
        emBattle = 2
    }

}
