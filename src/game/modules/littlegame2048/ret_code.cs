namespace game.modules.littlegame2048
{
    /// <summary>
    /// Non-zero ret_code values of the 2048 game's replies (MsgPb.Ret2048*.ret_code) that the view
    /// tells apart; 0 is success.
    /// </summary>
    public enum ret_code
    {
        coin_not_enough = 1,
    }
}
