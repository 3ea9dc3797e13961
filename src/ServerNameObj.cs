/*
 * Holds one row of server display names: one iOS name and eleven numbered Android names, all plain
 * strings; Build adds nothing.
 */
using UnityEngine;

public class ServerNameObj : CsvBase
{
    

    public string ios_server_name;//ios_server_name;
    /// <summary>
    /// The Android names are separate numbered fields rather than an array, so choosing one by
    /// number has to name the field.
    /// </summary>
    public string android_server_name_1;//android_server_name_1;
    public string android_server_name_2;//android_server_name_2;
    public string android_server_name_3;//android_server_name_3;
    public string android_server_name_4;//android_server_name_4;
    public string android_server_name_5;//android_server_name_5;
    public string android_server_name_6;//android_server_name_6;
    public string android_server_name_7;//android_server_name_7;
    public string android_server_name_8;//android_server_name_8;
    public string android_server_name_9;//android_server_name_9;
    public string android_server_name_10;//android_server_name_10;
    public string android_server_name_11;//android_server_name_11;
    public ServerNameObj() { }

    public override void Build()
    {
    }
}
