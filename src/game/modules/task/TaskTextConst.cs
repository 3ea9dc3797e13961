/*
 * Loads localized task texts through TextCsv.Load into read-only static fields. Each field is
 * loaded once, when the class is first initialized. GetText instead loads a text on every call, by
 * whatever ID it is given.
 */
namespace game.modules.task {
  public class TaskTextConst {
    public static readonly string DailyAwardBoxText1 = TextCsv.Load("Localize_Text_Manual_Replace_192");
    public static readonly string DailyAwardBoxText2 = TextCsv.Load("Localize_Text_Manual_Replace_193");
    public static readonly string DailyAwardBoxText3 = TextCsv.Load("Localize_Text_Manual_Replace_194");

    public static readonly string SingleTaskText1 = TextCsv.Load("Localize_Text_Manual_Replace_195");
    public static readonly string SingleTaskText2 = TextCsv.Load("Localize_Text_Manual_Replace_196");
    public static readonly string SingleTaskText3 = TextCsv.Load("Localize_Text_Manual_Replace_197");
    public static readonly string SingleTaskText4 = TextCsv.Load("Localize_Text_Manual_Replace_198");
    public static readonly string SingleTaskText5 = TextCsv.Load("Localize_Text_Manual_Replace_199");

    private static string GetText(string textID) {
      return TextCsv.Load(textID);
    }
  }
}
