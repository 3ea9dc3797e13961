/*
 * Static lookup that maps career ids 1 to 4 onto fixed name strings, with one default for any
 * other id.
 */
namespace AssemblyCSharp
{
	public class SenteCommon
	{
		public SenteCommon()
		{

		}

		public static string GetSenteHeroBg (int careerId)
		{
			switch (careerId)
			{
				case 1:
				return "Lineage_2";
				case 2:
				return "Lineage_1";
				case 3:
				return "Lineage_4";
				case 4:
				return "Lineage_3";
			}
			return "Lineage_0";
		}

	}
}
