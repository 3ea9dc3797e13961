/*
 * Pauses play while shown. Open activates the panel and sets Time.timeScale to 0. The btn_qd
 * click, wired in Awake, hides the panel and hands time scaling back to
 * BattleManager.SetBattleLastScale.
 */
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.modules.battle;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleOutGameView : MonoBehaviour
{
    #region UI组件
    [UIChild("btn_qd")]
    private Button btn_qd;

    #endregion

    #region 生命周期函数
    /// <summary>
    /// 游戏对象awake回调，与Unity在同一时间线上(生命周期钩子)
    /// 用于初始化,组件通讯,影响挂载组件的init流程
    /// Unity会保证在执行玩awake后再执行start
    /// </summary>
    void Awake()
    {
        // Fills btn_qd before the listener is added to it.
        this.InitAllChildren();
        #region 控制器处理
        btn_qd.onClick.AddListener(ClickHandler);
        #endregion

    }

    public void Open()
    {
        gameObject.SetActive(true);
        Time.timeScale = 0;
    }


    public void ClickHandler()
    {
        gameObject.SetActive(false);
        BattleManager.Instance.SetBattleLastScale();
    }
    #endregion
}
