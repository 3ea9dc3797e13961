/*
 * getText returns the key unchanged and ignores the format arguments.
 */
using game.common.config;


namespace game.common.tools
{
	public class LanguageTool
	{
		public LanguageTool ()
		{
		}
		
		public static string getText(string stringKey, params string[] list)
		{
			return stringKey;
		}
	}
}
