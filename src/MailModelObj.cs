using UnityEngine;

/// <summary>
///	MailModelObj
/// </summary>
public class MailModelObj : CsvBase
{
	public int email_num;//邮件编号
	public string my_look;//策划名
	public int email_type;//邮件类型
	public string email_theme;//邮件标题
	public string send_person;//发送人
	public string email_content;//邮件内容
	/// <summary>
	/// award is a string array whose entries are left unparsed.
	/// </summary>
	public string[] award;//奖励

    


    public MailModelObj()
    {
    }

    public override void Build()
    {
    }
}
