// Stand-in for the framework's System.EnterpriseServices.Internal.Publish, which Mono leaves
// unimplemented: GacRemove hands the removal on to Mono's gacutil.
namespace System.EnterpriseServices.Internal
{
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    public class Publish
    {
        /// <summary>
        /// Mono lays a cache out as root/mono/gac/name/version__token/name.dll, so the root lies
        /// four folders above the file's own.
        /// </summary>
        public void GacRemove(string AssemblyPath)
        {
            var fullName = AssemblyName.GetAssemblyName(AssemblyPath).FullName;
            var root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(AssemblyPath), "..", "..", "..", ".."));
            var start = new ProcessStartInfo("gacutil", "-u \"" + fullName + "\" -root \"" + root + "\"") { UseShellExecute = false };

            using (var gacutil = Process.Start(start))
            {
                gacutil.WaitForExit();
            }
        }
    }
}
