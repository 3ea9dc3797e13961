/*
 * Accepts every zip entry, counts each extracted one, and sets a completion flag on finish
 * whatever the result.
 */
using ICSharpCode.SharpZipLib.Zip;

public class JALVONIAUnzipCallback : UnzipCallback
{
	public int hasUnzipFileNum;
	public bool hasUnzipComplete = false;

	public override bool OnPreUnzip (ZipEntry _entry)
	{
		return true;
	}

	public override void OnPostUnzip (ZipEntry _entry)
	{
		hasUnzipFileNum++;
	}

	public override void OnFinished (bool _result)
	{
		hasUnzipComplete = true;
	}
}
