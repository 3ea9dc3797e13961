/*
 * Constructing it only tells TeamCustomsManager to stop the winner battle.
 */
using game.modules.TeamCustoms;

public class TeamWinController
{
    public TeamWinController()
    {
        TeamCustomsManager.Instance.StopWinnerBattle();
    }
}
