/*
 * Holds one arrow purchase option and parses its price cells. Build turns each 'type%count' string
 * of arrow_price into an ArrowPrice, so '1002%50' becomes type 1002 and count 50. int.Parse throws
 * on a malformed cell, and a cell without '%' throws on str[1]. The reader fills arrow_buy_num, ID
 * and the count-prefixed price strings, then calls Fix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivityBuyArrowObj : CsvBase {
    public string[] arrow_price; /// arrow_price 箭价格 类型id%货币数量 类型id一定要写成1001，1002，1003，其中，1003为精力，1002为钻石，1001为金币
    public int arrow_buy_num; /// arrow_buy_num 购箭数量 购买箭的数量
    public List<ArrowPrice> arrowPrice;

    public ActivityBuyArrowObj() {
	}
	
    public override void Build() {
        arrowPrice = new List<ArrowPrice>();
        for (int i = 0, max = arrow_price.Length; i < max; i++) {
            string[] str = arrow_price[i].Split('%');
            arrowPrice.Add(new ArrowPrice(int.Parse(str[0]), int.Parse(str[1])));
        }
    }

    public struct ArrowPrice {
        public int type;
        public int count;

        public ArrowPrice(int _type, int _count) {
            type = _type;
            count = _count;
        }
    }
}

public class ActivityBuyArrowObj_c {
    public ActivityBuyArrowObj_c() {}
    public static void Init( ActivityBuyArrowObj _csv, BinaryReader _br ) {
        _csv.arrow_buy_num = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();

        int array_size_arrow_price;
        array_size_arrow_price = _br.ReadInt32();
        _csv.arrow_price = new string[ array_size_arrow_price ];
        for( int i = 0; i < array_size_arrow_price; ++i ) {
            _csv.arrow_price[ i ] = _br.ReadString();
        }
        _csv.Fix();
    }
}
