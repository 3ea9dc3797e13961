/*
 * Tracks how many of the daily free rolls have been used, plus the roll type in progress.
 * RequestDiamondBoxInfo asks the server for box info. The reply sets the used free count here and
 * the star-stone manager's diamond free count. Until that reply arrives, UsedFreeTimes equals the
 * daily limit, so CheckIsHasFreeTimes reports no free roll.
 */
using jalvonia.game.common.network;
using game.common;

public class UIRollItemManager
{
    #region Constants
    private const int c_FreeTimesEveryday = 1;
    #endregion

    public enum ENUM_ROLL_TYPE
    {
        E_Roll_Null = 0,
        E_Roll_FreeOne,
        E_Roll_TicketOne,
        E_Roll_DiamondOne,
        E_Roll_TicketTen,
        E_Roll_DiamondTen,
    }

    #region Singleton
    private static UIRollItemManager m_Instance;
    #endregion

    public UIRollItemManager()
    {
        m_Instance = this;

        UsedFreeTimes = c_FreeTimesEveryday;

        CurrentRollType = ENUM_ROLL_TYPE.E_Roll_Null;
    }

    public static UIRollItemManager Instance
    {
        get
        {
            // The constructor stores itself in m_Instance, so the first access creates the
            // instance and later accesses return it. Calling the public constructor directly
            // replaces the stored instance.
            return m_Instance ?? new UIRollItemManager();
        }
    }

    public int UsedFreeTimes { get; private set; }
    public ENUM_ROLL_TYPE CurrentRollType { get; set; }

    #region protos
    public void RequestDiamondBoxInfo()
    {
        MsgPb.ReqDiamondBoxInfo req = new MsgPb.ReqDiamondBoxInfo();
        DOAService.Instance.CallRemote(Command.REQ_DIAMOND_BOX_INFO, req, Command.RET_DIAMOND_BOX_INFO, ResponseDiamondBoxInfo);
    }

    private void ResponseDiamondBoxInfo(byte[] msg)
    {
        MsgPb.RetDiamondBoxInfo ret = ProtobufHelper.DeSerialize<MsgPb.RetDiamondBoxInfo>(msg);
        SetUsedFreeTimes(ret.today_free_open_times);
        game.modules.starstone.rollstarstone.UIRollStarStoneManager.Instance.UsedDiamondFreeTimes = ret.ss_d_today_free_open_times;
    }
    #endregion

    public void SetUsedFreeTimes(int times)
    {
        UsedFreeTimes = times;
    }

    public bool CheckIsHasFreeTimes()
    {
        // With a limit of 1, used 0 gives left 1 and returns true. Used 1 or more gives 0 or less
        // and returns false.
        int left = c_FreeTimesEveryday - UsedFreeTimes;
        if (left <= 0)
        {
            return false;
        }

        return true;
    }
}
