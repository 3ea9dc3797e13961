//基因具体影响
public class GeneEffectObj : CsvBase {
    public int gene_id;//对应基因表内id
    public string gene_lv_string;//基因等级文本
    /// <summary>
    /// Read as one byte, where nonzero gives true.
    /// </summary>
    public bool lv_max;//是否被激活 false:没有满星激活 true:己经满星激活
    public string[] gene_condition;//激活条件
    public float[] gene_son;//具体基因属性
    public int gene_point;//基因进化点
    public int[] gene_consume_num;//消耗数量
    public string gene_icon;//基因对应图标
    public string gene_son_name;//等级对应基因名
    public string gene_son_desc;//等级对应基因详细描述
    public GeneEffectObj() { }
    public override void Build() {
    }
}

public class GeneEffectObj_c {
    public GeneEffectObj_c() { }
    public static void Init(GeneEffectObj _csv, System.IO.BinaryReader _br) {
        // The order is bool, then Int32 values (gene_id, gene_point, ID), then the int array, then
        // the float array, then strings, then the string array.
        _csv.lv_max = _br.ReadBoolean();
        _csv.gene_id = _br.ReadInt32();
        _csv.gene_point = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        // gene_consume_num is an Int32 count followed by that many Int32 values. Its length is
        // independent of gene_son.
        int _gene_consume_numCount = _br.ReadInt32();
        _csv.gene_consume_num = new int[_gene_consume_numCount];
        for (int i = 0; i < _gene_consume_numCount; ++i) {
            _csv.gene_consume_num[i] = _br.ReadInt32();
        }
        // In this table gene_son is a float array read with ReadSingle, unlike the int gene_son
        // read in GeneObj.
        int _gene_sonCount = _br.ReadInt32();
        _csv.gene_son = new float[_gene_sonCount];
        for (int i = 0; i < _gene_sonCount; ++i) {
            _csv.gene_son[i] = _br.ReadSingle();
        }
        // The four strings are read alphabetically: gene_icon, gene_lv_string, gene_son_desc,
        // gene_son_name.
        _csv.gene_icon = _br.ReadString();
        _csv.gene_lv_string = _br.ReadString();
        _csv.gene_son_desc = _br.ReadString();
        _csv.gene_son_name = _br.ReadString();
        // gene_condition is the last value, so Fix runs only once the whole row is read.
        int _gene_conditionCount = _br.ReadInt32();
        _csv.gene_condition = new string[_gene_conditionCount];
        for (int i = 0; i < _gene_conditionCount; ++i) {
            _csv.gene_condition[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
