/*
 * Panel model handed to the simulation fight view when it opens, carrying the report to play and
 * the short and long pause lengths in seconds.
 */
using jalvonia.game.common.ui.model;


namespace game.modules.WorldBoss
{
	public class WBSimulationFightModel : PanelModelBase
	{
		public float shortTimeInterval;
		public float longTimeInterval;
		public WBSimulationFightReport report;

		public WBSimulationFightModel (float _shortTimeInterval, float _longTimeInterval, WBSimulationFightReport _report)
		{
			shortTimeInterval = _shortTimeInterval;
			longTimeInterval = _longTimeInterval;
			report = _report;
		}
	}
}
