// Stand-in for the ZipUtility helper script (over SharpZipLib): unpacks a zip file into a folder and
// reports each entry and the end to an UnzipCallback.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public abstract class UnzipCallback
{
    /// <summary>Called before an entry is unpacked; false skips it.</summary>
    public virtual bool OnPreUnzip(ZipEntry _entry)
    {
        return true;
    }

    public virtual void OnPostUnzip(ZipEntry _entry)
    {
    }

    public virtual void OnFinished(bool _result)
    {
    }
}

public static class ZipUtility
{
    public static bool UnzipFile(string _filePathName, string _outputPath, string _password = null, UnzipCallback _unzipCallback = null)
    {
        bool result = true;
        try
        {
            using (var stream = new ZipInputStream(File.OpenRead(_filePathName)))
            {
                if (!string.IsNullOrEmpty(_password)) stream.Password = _password;
                ZipEntry entry;
                while ((entry = stream.GetNextEntry()) != null)
                {
                    if (_unzipCallback != null && !_unzipCallback.OnPreUnzip(entry)) continue;
                    string target = Path.Combine(_outputPath, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(target);
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (var output = File.Create(target))
                            stream.CopyTo(output);
                    }
                    if (_unzipCallback != null) _unzipCallback.OnPostUnzip(entry);
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("[ZipUtility.UnzipFile]: " + e);
            result = false;
        }
        if (_unzipCallback != null) _unzipCallback.OnFinished(result);
        return result;
    }
}
