/*
 * Static lookup table from string ids to display text. LoadTextCsv builds it from the
 * '$'-separated text.csv. LoadTextDataFromFile fetches text.dat through WWWManager and parses it
 * on ThreadScript. CreateTextDat converts the csv into that binary file. SetData and GetData share
 * one format: an Int32 count followed by length-prefixed key and value strings. Load returns an
 * entry with escape sequences expanded and string.Format applied. ChatUseLoad only substitutes {i}
 * placeholders by plain replacement.
 */
#region using
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using Assets.Scripts.lib.thread;
using Assets.Scripts.lib.wwwManager;
#endregion

public class TextCsv {
	public const string datName="text.dat";
	private static Dictionary<string, string> dic;

	public static Dictionary<string, string> TextDic
	{
		get { return dic; }
	}

	public static void LoadTextCsv () {
		dic = new Dictionary<string, string>();
		using(FileStream fs = new FileStream(StaticData.path + "/text.csv", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
		using(StreamReader sr = new StreamReader(fs)) {
			string lineStr = sr.ReadLine();

			while (lineStr != null) {
				// Each line must split into exactly two parts, such as "101$Hello"; any other
				// count, including a value that itself contains '$', is logged and dropped.
				string[] strs = lineStr.Split('$');

				if(dic.ContainsKey(strs[0])){
					SuperDebug.LogError("<color=#07FFFFFF>text.csv</color>表中ID为<color=#07FFFFFF>" + strs[0] + "</color> 重复！！！");
				}

				// A duplicate id is logged above and the first entry is kept.
				if (strs.Length == 2) {
					if (!dic.ContainsKey(strs[0])) dic.Add(strs[0], strs[1]);
				} else {
					SuperDebug.LogError("Error lineStr:" + lineStr);					
				}
				lineStr = sr.ReadLine();
			}
		}
	}

	public static void LoadTextDataFromFile(Action _callBack)
	{
		Action<WWW> loadOKCallBack = delegate(WWW obj) {			
			// Hands ThreadScript the parse step, the downloaded bytes, the caller's callback, and
			// a check that reports ready once dic has been assigned.
			ThreadScript.Instance.Add(InitDic,obj.bytes,_callBack,CheckInitDicOK);
				};
		WWWManager.Instance.Load(datName,loadOKCallBack);
	}

	private static void InitDic(object _data)
	{
		byte[] data = _data as byte[];
		dic = GetData(data);
	}

	private static bool CheckInitDicOK()
	{
		return dic != null;
	}
	
	public static string Load(string _id, params object[] paramList)
	{
 		// Before any load, every lookup yields an empty string; an unknown id is logged and
 		// returned as the text itself.
 		if (dic == null)
		{
			return string.Empty;
		}

		if (string.IsNullOrEmpty(_id)) return string.Empty;
		if (!dic.ContainsKey(_id)) {
			SuperDebug.LogError("<color='yellow'>" + _id + "</color> not found in config!!!");
			return _id; 
		}
		string val = dic[_id];
		int pLen = paramList.Length;
		// Table text stores line breaks and tabs as slash pairs; for example "A/nB" becomes "A",
		// newline, "B".
		val = val.Replace("/n","\n");
		val = val.Replace("/r","\r");
		val = val.Replace("/r/n","\r\n");
		val = val.Replace("/t","\t");
		
		// The loop body runs at most once, formatting with the whole parameter array when any
		// parameter is given; with none, braces in the text stay as they are.
		for(int i = 0; i < pLen; i++)
		{
			val = string.Format(val, paramList);
			break;
		}
		return val;
	}
		
	/*
	显示聊天内容采用优化好性能的方式
	聊天中需要使用服务器显示的组不需要替换占位符
	使用形式：AAA{0}BBB{1}CCC
	想替换内容采用：数字+内容的格式
	例如：替换{0}为：504358:91238钻石
	*/	
	public static string ChatUseLoad(string _id, params object[] paramList)
	{
		if (!dic.ContainsKey(_id)) {
			return _id;
		}
		string val = dic[_id];
		
		int pLen = paramList.Length;
		
		for (int i = 0; i < pLen; ++i) {
			// Plain replacement rather than string.Format: "AAA{0}BBB" with "x" gives "AAAxBBB",
			// and other braces or unused placeholders are left untouched.
			val = val.Replace("{" + i +"}", paramList[i].ToString());
		}

		return val;
	}

	//将传入参数转化为对应的汉字（传入值1~7）
	private static Dictionary<string, int> days;
	public static string DigitalChangeToChinese(string day)
	{
		var temId = day;
		if (temId != null)
		{
			// Built once on first use; the keys "1".."7" map to 0..6, and each maps to text ids
			// 352..358, so "3" returns Load("354").
			days = days ?? new Dictionary<string, int>(7)
			{
				{"1", 0},
				{"2", 1},
				{"3", 2},
				{"4", 3},
				{"5", 4},
				{"6", 5},
				{"7", 6},
			};
			
			int num;
			if (days.TryGetValue(temId, out num))
			{
				switch (num)
				{
					case 0:
					{
						return TextCsv.Load("352");
					}
					case 1:
					{
						return TextCsv.Load("353");
					}
					case 2:
					{
						return TextCsv.Load("354");
					}
					case 3:
					{
						return TextCsv.Load("355");
					}
					case 4:
					{
						return TextCsv.Load("356");
					}
					case 5:
					{
						return TextCsv.Load("357");
					}
					case 6:
					{
						return TextCsv.Load("358");
					}
				}
			}
		}	
		// Null or any value outside "1".."7" yields an empty string.
		return string.Empty;
	}

	public static void SetData(BinaryWriter _bw)
	{
		// The count is written first so that GetData knows how many key and value pairs to read;
		// BinaryWriter prefixes each string with its length.
		_bw.Write(dic.Count);
		foreach (var item in dic) {
			_bw.Write(item.Key);
			_bw.Write(item.Value);
		}
	}

	public static Dictionary<string, string> GetData(byte[] _bytes)
	{
		MemoryStream ms=new MemoryStream(_bytes);
		BinaryReader br=new BinaryReader(ms);
		
		Dictionary<string,string> dic=new Dictionary<string, string>();
		
		int _num=br.ReadInt32();
		for(int i=0;i<_num;i++)
		{
			string key=br.ReadString();
			string val=br.ReadString();
			// Add throws on a repeated key; the csv loader keeps only the first of any duplicate
			// id, so files written by SetData hold unique keys.
			dic.Add(key,val);
		}
		br.Close();
		ms.Close();
		ms.Dispose();
		
		return dic;
	}

	public static void CreateTextDat()
	{
		// Rebuilds dic from the csv first, so the written file reflects the current csv rather
		// than whatever was loaded before.
		TextCsv.LoadTextCsv();
		
		FileInfo infoWrite = new FileInfo(Application.streamingAssetsPath + "/text.dat");
		if (infoWrite.Exists) 
		{
			// An existing text.dat in StreamingAssets is deleted and recreated from scratch.
			infoWrite.Delete();
		}
		FileStream stream=infoWrite.Create();
		BinaryWriter bw=new BinaryWriter(stream);
		
		TextCsv.SetData(bw);
		stream.Flush();
		bw.Close();
		stream.Close();
		stream.Dispose();
		SuperDebug.Log("生成text.dat成功!!!");
	}
}
