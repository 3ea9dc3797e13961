/*
 * Holds a record pairing a function_type with a limit_count.
 */
using jalvonia.game.common.manager;

public class VipCounterObj : CsvBase
{
	public int function_type;
	public int limit_count;
	public override void Build()
	{
	
	}

}
