/*
 * File-system helpers for paths, whole-file text replacement and a reversible byte shuffle. Each
 * replace method reads the full file, changes it in memory and overwrites it. EncrptFile and
 * DecryptFile apply mirror-image steps, so running DecryptFile on the bytes EncrptFile wrote
 * restores the original input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Text.RegularExpressions;

namespace game.common.tools
{
	public static class FileTool
	{

		/// <summary>
		/// 获得文件详细路径列表
		/// </summary>
		public static void GetFileList(string directoryPath, List<string> filePathList)
		{
			// 获得文件
			string[] fileList = Directory.GetFiles (directoryPath);
			// A directory's own files are added before those of its subdirectories, recursing
			// depth-first into the caller's list.
			filePathList.AddRange (fileList);

			// 获得文件夹
			string[] dirList = Directory.GetDirectories (directoryPath);
			foreach (string dir in dirList) {
				GetFileList (dir, filePathList);
			}
		}
			

		/// <summary>
		/// 生成二进制文件
		/// </summary>
		public static void SaveBytes(string path, string filename, byte[] bytes)
		{
			Directory.CreateDirectory (path);

			// path and filename are joined directly, so path must end with a separator.
			FileInfo t = new FileInfo(path + filename);

			if(t.Exists)
			{
				t.Delete();
			}

			FileStream fs = t.Create();

			fs.Write(bytes, 0, bytes.Length);
			fs.Close();
			fs.Dispose();   
		}

		public static string GetPackageName()
		{
			string dataPath = Application.dataPath;
			// Needs "com." to appear before the first '-' in dataPath: ".../com.a.b-1/..." yields
			// "com.a.b".
			int startIdx = dataPath.IndexOf ("com.");
			int endIdx = dataPath.IndexOf ("-");
			string packageName = dataPath.Substring (startIdx, endIdx - startIdx);
			return packageName;
		}
	
		/// <summary>
		/// 替换文件中的字符串
		/// </summary>
		public static void ReplaceStrInFile(string filePath, string oldContent, string newContent)
		{
			FileInfo t = new FileInfo(filePath);
			StreamReader sr = t.OpenText();
			string fileContent = sr.ReadToEnd();
			sr.Close();
			SuperDebug.Log ("ReplaceStrInFile1");
			SuperDebug.Log (fileContent);
			// Logs the file content both before and after the replacement.
			fileContent = fileContent.Replace(oldContent, newContent);  
			SuperDebug.Log ("ReplaceStrInFile2");
			SuperDebug.Log (fileContent);
			StreamWriter sw = new StreamWriter(filePath, false);
			sw.Write(fileContent);
			sw.Close();
		}

		/// <summary>
		/// 替换文件中的字符串
		/// </summary>
		public static void ReplaceStrInFile(string filePath, List<string> oldContentList, List<string> newContentList)
		{
			FileInfo t = new FileInfo(filePath);
			StreamReader sr = t.OpenText();
			string fileContent = sr.ReadToEnd();
			sr.Close();

			for (int i = 0; i < oldContentList.Count; i++)
			{
				// Pairs are applied in order, each to the result of the previous one, so one
				// replacement can create text that a later one matches. newContentList needs at
				// least as many entries as oldContentList.
				fileContent = fileContent.Replace(oldContentList[i], newContentList[i]);  	
			}

			StreamWriter sw = new StreamWriter(filePath, false);
			sw.Write(fileContent);
			sw.Close();
		}
		
		//替换正则表达式
		public static void ReplaceStrInFile(string filePath, Regex regex, string newContent)
		{
			FileInfo t = new FileInfo(filePath);
			StreamReader sr = t.OpenText();// 内置stream流
			string fileContent = sr.ReadToEnd();// 以字符串的形式读取文件
			sr.Close();

			fileContent = regex.Replace(fileContent, newContent);
			
			StreamWriter sw = new StreamWriter(filePath, false);
			sw.Write(fileContent);
			sw.Close();
		}

		public static void WriteStrToFile(string filePath, string fileContent)
		{
			StreamWriter sw = new StreamWriter(filePath, false);
			sw.Write(fileContent);
			sw.Close();
		}
		
		public static string ReadStringFromFile(string filePath)
		{
			FileInfo t = new FileInfo(filePath);
			StreamReader sr = t.OpenText();
			string fileContent = sr.ReadToEnd();
			sr.Close();
			return fileContent;
		}
		
		public static bool EncrptFile(string filePath)
		{
			if (File.Exists(filePath))
			{
				byte[] toByte = File.ReadAllBytes(filePath);
				int num = toByte.Length;
				
				// Needs at least two bytes. Byte arithmetic wraps, and the same ±35 adjustment
				// runs both before and after the reversals, so in a two-byte file, where nothing
				// is swapped, each byte shifts by 70 overall.
				toByte[0] += 35;
				toByte[1] -= 35;				
				
				int _halfLen = num / 2;
				int _q_halfLen = _halfLen / 2;
				
				// Reverses the first num/2 bytes in place; for 5 bytes, indexes 0 and 1 swap.
				int _j = _halfLen - 1;
				byte _tempByte;
				for(int _index = 0; _index<_q_halfLen; _index++)
				{
					_tempByte = toByte[_index];
					toByte[_index] = toByte[_j - _index];
					toByte[_j - _index] = _tempByte;
				}
				
				int _secondHalf = num - _halfLen;
				int _qq_halfLen = _secondHalf / 2;
				int _m = _halfLen + _qq_halfLen;
				// Reverses the remaining bytes; for 5 bytes, indexes 2 and 4 swap and index 3
				// stays.
				_j = num - 1;
				
				for(int _index = _halfLen; _index<_m; _index++)
				{
					_tempByte = toByte[_index];
					toByte[_index] = toByte[_j - _index + _halfLen];
					toByte[_j - _index + _halfLen] = _tempByte;
				}
				
				toByte[0] += 35;
				toByte[1] -= 35;
				
				File.WriteAllBytes(filePath, toByte);
				Debug.Log("##### encrypt success #######");

				return true;
			}
			else
			{
				Debug.LogError("##### 所要加密的文件不存在 #######");
				
				return false;
			}
		}
		
		
		public static byte[] DecryptFile(byte[] bytes)
		{
			int num = bytes.Length;
				
				// Undoes EncrptFile's steps in reverse order, and the reversals are their own
				// inverse. The same array is modified and returned.
				bytes[0] -= 35;
				bytes[1] += 35;				
				
				
				int _halfLen = num / 2;
				int _q_halfLen = _halfLen / 2;
				
				int _j = _halfLen - 1;
				byte _tempByte;
				for(int _index = 0; _index<_q_halfLen; _index++)
				{
					_tempByte = bytes[_index];
					bytes[_index] = bytes[_j - _index];
					bytes[_j - _index] = _tempByte;
				}
			
			
				int _secondHalf = num - _halfLen;
				int _qq_halfLen = _secondHalf / 2;
				int _m = _halfLen + _qq_halfLen;
				
				_j = num - 1;
				
				for(int _index = _halfLen; _index<_m; _index++)
				{
					_tempByte = bytes[_index];
					bytes[_index] = bytes[_j - _index + _halfLen];
					bytes[_j - _index + _halfLen] = _tempByte;
				}
			
			
				bytes[0] -= 35;
				bytes[1] += 35;
		
				return bytes;
		}
	}
}
