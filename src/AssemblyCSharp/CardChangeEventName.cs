/*
 * String keys for the card change and card library refresh events.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class CardChangeEventName
	{
		public const string CARD_CHANGE = "CARD_CHANGE";
		public const string CARD_LIBRARY_REFRESH = "CARD_LIBRARY_REFRESH";
	}
}
