//基因类型
public class GeneObj : CsvBase {
    public string gene_string;//基因类型
    /// <summary>
    /// Read as one byte before every other field.
    /// </summary>
    public bool is_main;//是否为主基因 false:副基因 *true:主基因 主基因要显示在专用界面
    public int gene_type;//基因类型ID
    public string[] gene_condition;//激活条件
    public int[] gene_son;//具体影响id集合
    public string gene_icon;//基因对应图标
    public string gene_big_name;//基因名（专用界面）
    public string gene_small_name;//基因名（基本属性界面）
    public string gene_big_desc;//基因描述
    public GeneObj() { }
    public override void Build() {
    }
}

public class GeneObj_c {
    public GeneObj_c() { }
    public static void Init(GeneObj _csv, System.IO.BinaryReader _br) {
        // The order is is_main, then gene_type and ID, then the gene_son int array, then five
        // strings, then the gene_condition string array.
        _csv.is_main = _br.ReadBoolean();
        _csv.gene_type = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        // Here gene_son is an int array of ID values, each read with ReadInt32.
        int _gene_sonCount = _br.ReadInt32();
        _csv.gene_son = new int[_gene_sonCount];
        for (int i = 0; i < _gene_sonCount; ++i) {
            _csv.gene_son[i] = _br.ReadInt32();
        }
        // The five strings are read alphabetically: gene_big_desc, gene_big_name, gene_icon,
        // gene_small_name, gene_string.
        _csv.gene_big_desc = _br.ReadString();
        _csv.gene_big_name = _br.ReadString();
        _csv.gene_icon = _br.ReadString();
        _csv.gene_small_name = _br.ReadString();
        _csv.gene_string = _br.ReadString();
        int _gene_conditionCount = _br.ReadInt32();
        _csv.gene_condition = new string[_gene_conditionCount];
        for (int i = 0; i < _gene_conditionCount; ++i) {
            _csv.gene_condition[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
