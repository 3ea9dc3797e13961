namespace game.modules.battle
{
    /// <summary>
    /// Battle slots (role source): 0 to 5 are the player's side, 6 to 11 the other side
    /// (BattleRoleController.MAX_ROLE_COUNT).
    /// </summary>
    public enum RoleSite
    {
        ENEMY_POS_1 = 6,
    }
}
