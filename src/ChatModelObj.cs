/// <summary>
/// One chat template row: its text ID, the text and description used only in the myLook mode, the
/// unlock setting and a priority.
/// </summary>
public class ChatModelObj : CsvBase{
/// <summary>
/// myLook描述
/// </summary>
public string chat_model_desc_myLook;
/// <summary>
/// 聊天文本ID
/// </summary>
public string chat_model_text_id;
/// <summary>
/// 聊天文本（仅限mylook模式）
/// </summary>
public string chat_model_text_mylook;
/// <summary>
/// 模板解锁的配置
/// </summary>
public int chat_model_unlock;
/// <summary>
/// 优先级
/// </summary>
public int chat_model_priority;public override void Build(){}
}
