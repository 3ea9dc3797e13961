/*
 * Nested data for a simulation fight log: a report holds rounds, a round holds actors, and an
 * actor holds actions, which the simulation fight view walks in that order. Parameterless
 * constructors start with empty lists, while the others store the given list as passed.
 */
using System.Collections.Generic;

namespace game.modules.WorldBoss
{
	public class WBSimulationFightReport
	{
		public long totalDamage;
		public string otherName;
		public bool isKilledOther;
		/// <summary>
		/// Played in list order; the view does not sort the rounds by roundNumber.
		/// </summary>
		public List<WBSimulationFightReportRound> rounds;

		public WBSimulationFightReport ()
		{
			rounds = new List<WBSimulationFightReportRound> ();
		}

		public WBSimulationFightReport (long _totalDamage, string _otherName,bool _isKilledOther,List<WBSimulationFightReportRound>_rounds)
		{
			this.totalDamage = _totalDamage;
			this.otherName = _otherName;
			this.isKilledOther = _isKilledOther;
			// The list reference is stored as given, so a null argument leaves rounds null.
			this.rounds = _rounds;
		}
	}


	public class WBSimulationFightReportRound
	{
		public int roundNumber;
		public List<WBSimulationFightReportActor> actors;

		public WBSimulationFightReportRound(){
			actors = new List<WBSimulationFightReportActor> ();
		}

		public WBSimulationFightReportRound (int _roundNumber, List<WBSimulationFightReportActor> _actors)
		{
			this.roundNumber = _roundNumber;
			this.actors = _actors;
		}
	}

	public class WBSimulationFightReportActor
	{
		/// <summary>
		/// Shown verbatim as the actor's heading line in the log.
		/// </summary>
		public string actorRoundTitle;
		public List<WBSimulationFightReportAction> actions; 

		public WBSimulationFightReportActor ()
		{
			actions = new List<WBSimulationFightReportAction> ();
		}

		public WBSimulationFightReportActor ( string _actorRoundTitle, List<WBSimulationFightReportAction> _actions)
		{
			this.actorRoundTitle = _actorRoundTitle;
			this.actions = _actions;
		}


	}

	public class WBSimulationFightReportAction
	{
		/// <summary>
		/// When true, the view appends the death text naming the defender.
		/// </summary>
		public bool isKill;
		public string attacker;
		public string defender;
		/// <summary>
		/// Chooses the action's text template; values outside the four handled types produce no
		/// base text.
		/// </summary>
		public WBSimulationFightHurtType damageType;

		public WBSimulationFightReportAction ()
		{
			
		}

		public WBSimulationFightReportAction ( bool _isKill,string _attacker, string _defender, WBSimulationFightHurtType _damageType)
		{
			this.isKill = _isKill;
			this.attacker = _attacker;
			this.defender = _defender;
			this.damageType = _damageType;
		}
	}

}
