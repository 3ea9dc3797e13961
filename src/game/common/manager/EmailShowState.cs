/*
 * Mail read states: AlreadyRead 1, Unread 2; the zero default names neither state.
 */
namespace game.common.manager
{
    //邮件显示状态
    //未读、已读等
    public enum EmailShowState {
        AlreadyRead = 1,
        Unread = 2
	}

}
