/*
 * Holds one row of is_end, need_pay and an award string list; Build does nothing.
 */
using UnityEngine;

public class SuperAwardObj : CsvBase {

		public	int	is_end;
		public	int	need_pay;
		public	string[]	award;

	public SuperAwardObj() {
	}

	public override void Build() {
	}
}
