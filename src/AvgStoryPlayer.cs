using System;
using game.modules.avg;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;

/// <summary>
/// Starts an AVG story: opens the AVG panel (keeping the current panel when isRetainAtfer) with a
/// controller that plays the story from avgId. When the story is over, callback gets false, so
/// the panel it opens next replaces the AVG panel.
/// </summary>
public class AvgStoryPlayer
{
    private static AvgStoryPlayer _instance;

    public static AvgStoryPlayer Instance
    {
        get { return _instance ?? (_instance = new AvgStoryPlayer()); }
    }

    /// <summary>
    /// levelId is the level the story belongs to (0: none). The last two arguments are passed as
    /// false and 0 by the level view; the sources give them no other meaning and the player does
    /// not read them.
    /// </summary>
    public void Play(int avgId, bool isRetainAtfer, Action<bool> callback, int levelId = 0, bool flag = false, int param = 0)
    {
        var model = new AvgStoryModel();
        model.avgStoryController = new AvgStoryController(avgId, () =>
        {
            if (callback != null)
            {
                callback(false);
            }
        });
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.avgView, model, isRetainAtfer);
    }
}
