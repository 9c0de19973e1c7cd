/*
 * Checks the cleanup program end to end by launching it under mono and reading what it prints,
 * plus one XML round trip of ObjectList. Run is the shared helper: each command-line test hands it
 * arguments and gets back the nonblank output lines, with a zero exit code asserted along the way.
 * The GAC test builds a private cache in a temporary folder, points the program at it through
 * MONO_GAC_PREFIX, and deletes the folder at the end.
 */
namespace EvsaLia.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;
    using EvsaLia.Library.Extensions;
    using Xunit;

    public class Tests
    {
        /// <summary>
        /// Runs the program as users run it and returns its output lines; the exit code must stay 0.
        /// </summary>
        private static string[] Run(string arguments, string gacPrefix = null)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvsaLia.CleanUp.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };

            if (gacPrefix != null)
            {
                // Mono also searches prefix/lib/mono/gac, so the program can find assemblies
                // installed only under the test's prefix.
                start.EnvironmentVariables["MONO_GAC_PREFIX"] = gacPrefix;
            }

            using (var process = Process.Start(start))
            {
                // Reading all output before waiting keeps the child from blocking on a full pipe.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                // Empty entries are dropped, so a run that prints only blank lines yields an empty
                // array, which IncompleteArgumentsPrintNothing relies on.
                return output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void ObjectListKeepsOrderAndTypesThroughXml()
        {
            var serializer = new XmlSerializer(typeof(ObjectList));
            var writer = new StringWriter();
            serializer.Serialize(writer, new ObjectList { 7, "seven" });

            var list = (ObjectList)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(new object[] { 7, "seven" }, list);
        }

        [Fact]
        public void CleanCommandReportsActivationFailure()
        {
            var lines = Run("/cleanCommand 16");

            Assert.Equal("Start cleanning commands for VisualStudio.DTE.16.0", lines[0]);
            Assert.Equal("Unmanaged activation is not supported", lines[1]);
        }

        [Theory]
        [InlineData("")]
        [InlineData("/unknown 16")]
        [InlineData("/cleanCommand")]
        [InlineData("/gacremove Mono.Posix, Version=4.0.0.0, Culture=neutral,")]
        public void IncompleteArgumentsPrintNothing(string arguments)
        {
            Assert.Empty(Run(arguments));
        }

        [Fact]
        public void GacRemoveRemovesOnlyFromTheCacheThatHoldsIt()
        {
            var fullName = "Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";
            var prefix = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Matches the layout gacutil writes under a -root of prefix/lib:
            // mono/gac/name/version__token.
            var entry = Path.Combine(prefix, "lib", "mono", "gac", "Mono.Posix", "4.0.0.0__0738eb9f132ed756");
            // Reflection-only loading finds the file of the installed Mono.Posix without running
            // its code, giving gacutil a file to install.
            var install = Process.Start("gacutil", "-i \"" + Assembly.ReflectionOnlyLoad(fullName).Location + "\" -root \"" + Path.Combine(prefix, "lib") + "\"");
            install.WaitForExit();
            Assert.True(Directory.Exists(entry));

            Assert.Contains("Assembly Path : " + Path.Combine(entry, "Mono.Posix.dll"), Run("/gacremove " + fullName, prefix));
            Assert.False(Directory.Exists(entry));

            // Only the name changes, so the version, culture and token stay well formed while no
            // cache holds such an assembly.
            var missing = Run("/gacremove " + fullName.Replace("Mono.Posix", "Missing"), prefix);
            Assert.StartsWith("Could not load", missing[1]);
            Assert.DoesNotContain(missing, line => line.StartsWith("Assembly Path"));
            Directory.Delete(prefix, true);
        }
    }
}
