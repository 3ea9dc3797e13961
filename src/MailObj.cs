using UnityEngine;

/// <summary>
///	MailObj
/// </summary>
public class MailObj : CsvBase
{
	public int mail_limit_count;//邮件容量上限
	public int display_mail_limit_count;//显示邮件数上限
	/// <summary>
	/// This is kept as a raw string, and nothing here parses it.
	/// </summary>
	public string mailtype_prescription;//邮件数量

    



    public MailObj()
    {
    }

    public override void Build()
    {
    }
}
