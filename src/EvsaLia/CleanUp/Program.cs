/*
 * Runs as a command-line tool with two modes, picked by the first argument. "/gacremove" loads an
 * assembly by a display name built from the next four arguments, then removes it from the global
 * assembly cache by its file location. "/cleanCommand" starts an automation instance for the given
 * Visual Studio version, deletes the commands whose names begin with a fixed prefix, and then
 * quits it. If too few arguments are given, the tool does nothing, and any exception is reduced to
 * its message on the console.
 */
using System;
using System.Reflection;

namespace EvsaLia.CleanUp
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            try
            {
                if (args.Length > 0)
                {
                    var commandName = args[0];

                    // The comparison is ordinal and case-sensitive, so "/GacRemove" matches
                    // neither mode.
                    if (string.Compare(commandName, "/gacremove", StringComparison.Ordinal) == 0)
                    {
                        if (args.Length > 4)
                        {
                            Console.WriteLine("Remove from GAC " + args[1] + " " + args[2] + " " + args[3] + " " + args[4]);
                            // If no matching assembly is found, Load throws, and the outer catch
                            // prints the message.
                            var asm = Assembly.Load(args[1] + " " + args[2] + " " + args[3] + " " + args[4]);

                            if (asm != null)
                            {
                                Console.WriteLine("Assembly Path : " + asm.Location);

                                var publish = new System.EnterpriseServices.Internal.Publish();
                                publish.GacRemove(asm.Location);
                            }
                        }
                    }
                    else if (commandName.Equals("/cleanCommand"))
                    {
                        if (args.Length > 1)
                        {
                            Console.WriteLine(string.Format("Start cleanning commands for VisualStudio.DTE.{0}.0", args[1]));

                            // An argument of "16" gives the ProgID "VisualStudio.DTE.16.0", and if
                            // that ProgID is not registered, GetTypeFromProgID returns null and
                            // CreateInstance throws into the outer catch.
                            var dte = (EnvDTE.DTE)Activator.CreateInstance(Type.GetTypeFromProgID(string.Format("VisualStudio.DTE.{0}.0", args[1])), true);

                            try
                            {
                                foreach (var cmd in dte.Commands)
                                {
                                    // The pattern match skips any enumerated object that is not a
                                    // Command, along with commands that have an empty or null
                                    // name.
                                    if (cmd is EnvDTE.Command item && !string.IsNullOrEmpty(item.Name))
                                    {
                                        if (item.Name.StartsWith("EvsaLia.Addin.Connect"))
                                        {
                                            Console.WriteLine(item.Name);

                                            item.Delete();
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // Quit runs even when a deletion throws, so the started instance never stays open.
                                dte.Quit();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
