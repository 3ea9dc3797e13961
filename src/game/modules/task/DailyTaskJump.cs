/*
 * Opens the screen tied to a task type. Jump reads the DailyTaskUnlockObj whose ID equals the
 * type, treats a task_go_ui of 0 as no target, and otherwise hands the value to WrapViewManager as
 * a function type. The private helpers open the hero view on a chosen tab and the guild info view
 * on a chosen page.
 */
namespace game.modules.task {
  using jalvonia.game.common.ui;
  using jalvonia.game.common.manager;

  public static class DailyTaskJump {
    public static void Jump(ETaskType taskType) {
      DailyTaskUnlockObj unlockObj = StaticData.GetData<DailyTaskUnlockObj>((int)taskType);
      if (unlockObj.task_go_ui == 0) {
        return;
      }
      game.common.EFuncUnlockType funcType = (game.common.EFuncUnlockType)unlockObj.task_go_ui;
      WrapViewManager.Instance.WrapView(funcType);
    }

    #region PRIVATE_METHODS
    //打开佣兵界面
    private static void OpenHeroView(int buttonIndex,int heroId = 0) {
      game.modules.hero.HeroViewModel model = new game.modules.hero.HeroViewModel();
      // A heroId of 0 picks the first entry of the sorted hero list.
      if(heroId == 0) {
        model.heroid = HeroDataManager.Instance.SortHeroOrDebrisList()[0].ID;
      }else{
        model.heroid = heroId;
      }
      model.tagName = game.modules.hero.HeroCommon.TagboardName[buttonIndex];
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Hero, model);
    }

    //打开公会信息界面
    private static void OpenGuildInfoView(game.modules.guild.EGuildInfoTabPageType type) {
      // Without a guild, a prompt is shown and no panel opens.
      if (!game.modules.guild.GuildManager.Instance.HasGuild){
        AlertPup.Instance().AlertOfTextID("Text_prompt_1");
        return;
      }
      game.modules.guild.guildInfo.GuildInfoModel model = new game.modules.guild.guildInfo.GuildInfoModel();
      model.TabPageType = type;
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildInfolView, model);
    }
    #endregion
  }
}
