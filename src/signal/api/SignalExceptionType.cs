
/*
 * Signal error categories, implicitly numbered 0 to 2 in declaration order.
 */
namespace signal.api
{
	public enum SignalExceptionType
	{
		COMMAND_VALUE_CONFLICT,
		COMMAND_VALUE_NOT_FOUND,
		COMMAND_NULL_INJECTION
	}
}
