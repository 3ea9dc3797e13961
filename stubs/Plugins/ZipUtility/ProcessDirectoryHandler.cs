// Stand-in for SharpZipLib 0.86's ICSharpCode.SharpZipLib.Core.ProcessDirectoryHandler, which the
// project's generated XLua bridge names and the 1.x package no longer has.
namespace ICSharpCode.SharpZipLib.Core
{
    public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);
}
