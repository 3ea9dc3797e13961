/*
 * Holds one seaside map layout as an integer array. The reader takes ID, then an Int32 count and
 * that many integers for circle_constitute01, and calls Fix; a count of zero gives an empty array.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivitySeashoreMapObj : CsvBase {
    public int[] circle_constitute01; /// circle_constitute01 地图组成
	
	public ActivitySeashoreMapObj() {
	}
	
    public override void Build() {
    }

}

public class ActivitySeashoreMapObj_c {
    public ActivitySeashoreMapObj_c() {}
    public static void Init( ActivitySeashoreMapObj _csv, BinaryReader _br ) {
        _csv.ID = _br.ReadInt32();

        int array_size_circle_constitute01;
        array_size_circle_constitute01 = _br.ReadInt32();
        _csv.circle_constitute01 = new int[ array_size_circle_constitute01 ];
        for( int i = 0; i < array_size_circle_constitute01; ++i ) {
            _csv.circle_constitute01[ i ] = _br.ReadInt32();
        }
        _csv.Fix();
    }
}
