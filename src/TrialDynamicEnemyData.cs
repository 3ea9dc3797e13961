using UnityEngine;

/// <summary>
/// Extra enemy stats added on top of base values, one integer per attribute.
/// </summary>
public class TrialDynamicEnemyData
{
    /// <summary>
    /// 攻击额外加成
    /// </summary>
    public int atk;
    /// <summary>
    /// 防御额外加成
    /// </summary>
    public int def;
    /// <summary>
    /// 生命额外加成
    /// </summary>
    public int hp;
}
