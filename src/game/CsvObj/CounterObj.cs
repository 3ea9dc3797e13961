/*
 * Holds a counter record with type, condition and desc; CounterObj_c.Init reads condition before
 * ID and type, then desc, and calls Fix.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class CounterObj : CsvBase
	{
        public Int32	type	;
        public Int32	condition	;
        public string	desc	;
		public CounterObj()
		{
		}

		public override void Build()
		{
        }


	}
    public class CounterObj_c
    {

        public static void Init(CounterObj _csv, BinaryReader _br)
        {
            _csv.condition = _br.ReadInt32();
            _csv.ID = _br.ReadInt32();
            _csv.type = _br.ReadInt32();
            _csv.desc = _br.ReadString();
            _csv.Fix();
        }
    }
}
