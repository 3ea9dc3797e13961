//新手活动引导(已弃用，使用 guidebundle表)
public class GuideActivityObj : CsvBase {
    /// <summary>
    /// 0 marks the start of the activity, and each later row gives the next step.
    /// </summary>
    public int next_number;//引导进度，0代表新手活动开始
    public int NPC_id;//想使用的NPC模型，服务器不要自己写表，和他们一样的，不需要就填0
    public int NPC_x;//模型横坐标
    public int NPC_y;//模型纵坐标
    /// <summary>
    /// -1 faces the model left and 1 faces it right.
    /// </summary>
    public int direction;//模型朝向，-1向左，1向右
    public string text;//NPC 对话文本内容 在右方显示
    public string gesture_id;//手势id
    public int gesture_x;//手势横坐标
    public int gesture_y;//手势纵坐标
    public int sound;//操作类型语言ID
    public string talkbefore_ani;//NPC说话前引导动画
    public string gameObjectNames;//引导不会阻塞的objnames
    public GuideActivityObj() { }
    public override void Build() {
    }
}
