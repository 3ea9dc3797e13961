/*
 * Defines AssetbundleObj and a reader that takes ID and then four counted string lists,
 * gc_destroy, gc_path, init_load and no_destroy, before calling Fix.
 */
using System.IO;

public class AssetbundleObj_c
{
    public static void Init(AssetbundleObj _csv,BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();//ID
        // Each list is an Int32 count followed by that many length-prefixed strings; the lists are
        // read alphabetically, not in declaration order.
        var len_gc_destroy = _br.ReadInt32();
        _csv.gc_destroy = new string[len_gc_destroy];
        for (var i=0;i<len_gc_destroy;i++){
            _csv.gc_destroy[i] = _br.ReadString();//gc_destroy
        }
        var len_gc_path = _br.ReadInt32();
        _csv.gc_path = new string[len_gc_path];
        for (var i=0;i<len_gc_path;i++){
            _csv.gc_path[i] = _br.ReadString();//gc_path
        }
        var len_init_load = _br.ReadInt32();
        _csv.init_load = new string[len_init_load];
        for (var i=0;i<len_init_load;i++){
            _csv.init_load[i] = _br.ReadString();//init_load
        }
        var len_no_destroy = _br.ReadInt32();
        _csv.no_destroy = new string[len_no_destroy];
        for (var i=0;i<len_no_destroy;i++){
            _csv.no_destroy[i] = _br.ReadString();//no_destroy
        }
        _csv.Fix();
    }
}
/// <summary>
/// After Init each list is a non-null array, empty when its count was 0; a default-constructed
/// instance leaves them null.
/// </summary>
public class AssetbundleObj : CsvBase { public AssetbundleObj(){} 	public override void Build(){}  
	public string[] init_load ;
	public string[] no_destroy ;
	public string[] gc_destroy ;
	public string[] gc_path ;
}
