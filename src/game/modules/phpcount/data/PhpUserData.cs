/*
 * Builds the user identity block for count records. GetPhpUserData fills it from the logged-in
 * character and the current server, while GetPhpErrorLogUserData uses fixed values and reads no
 * session state. Both factories set sys to 2. Neither factory sets channels, and zone keeps its
 * field default of "10".
 */
using jalvonia.game.common.manager;

namespace game.modules.phpcount.data
{
	public class PhpUserData
	{
		public PhpUserData()
		{
		}
		public static PhpUserData GetPhpUserData()
		{
			PhpUserData phpData = new PhpUserData();
			phpData.userId = UserManager.Instance.UserInfo.charid.ToString();
			phpData.userName = UserManager.Instance.UserInfo.charname;
			phpData.sys = 2;
			phpData.service = UserManager.Instance.CurServer.gamezone;
			return phpData;
		}
		
		public static PhpUserData GetPhpErrorLogUserData()
		{
			PhpUserData phpData = new PhpUserData();
			phpData.userId = "666666";
			phpData.userName = "666666";
			phpData.sys = 2;
			phpData.service = 1;
			return phpData;
		}
		
		public string userId;
		public string userName;
		public int sys;
		public string zone = "10";
		public string channels;
		public int service;
	}
}
