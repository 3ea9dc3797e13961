/*
 * Fills a ServerNameObj with ID and then twelve strings, the eleven Android names followed by the
 * iOS name.
 */
using System.IO;

public class ServerNameObj_c {
    public static void Init(ServerNameObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.android_server_name_1 = _br.ReadString(); //android_server_name_1
        // Android names are read in text order of their field names, so 10 and 11 come right after
        // 1 and before 2; moving these reads would put each name in the wrong field.
        _csv.android_server_name_10 = _br.ReadString(); //android_server_name_10
        _csv.android_server_name_11 = _br.ReadString(); //android_server_name_11
        _csv.android_server_name_2 = _br.ReadString(); //android_server_name_2
        _csv.android_server_name_3 = _br.ReadString(); //android_server_name_3
        _csv.android_server_name_4 = _br.ReadString(); //android_server_name_4
        _csv.android_server_name_5 = _br.ReadString(); //android_server_name_5
        _csv.android_server_name_6 = _br.ReadString(); //android_server_name_6
        _csv.android_server_name_7 = _br.ReadString(); //android_server_name_7
        _csv.android_server_name_8 = _br.ReadString(); //android_server_name_8
        _csv.android_server_name_9 = _br.ReadString(); //android_server_name_9
        _csv.ios_server_name = _br.ReadString(); //ios_server_name
 
    _csv.Fix();

    }
}
