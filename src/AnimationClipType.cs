/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum AnimationClipType
{
    attack,
    ui,
    avgRole,
    guildTrain,
    main,
    guildRobot,
    arrow,
    mysteriousShop,
    gameLogin,
}
