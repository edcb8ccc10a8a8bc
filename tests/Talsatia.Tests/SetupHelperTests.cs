/*
 * Runs the setup helper's Commit and Uninstall with an InstallContext shaped like the one setup
 * passes, in a temp root holding two organisation folders and a template reports tree. Run
 * captures console output, where the helper writes "Error in Setup!", and restores the console
 * even when the action throws. Uninstall reads the companies folder from a registry value under
 * LocalMachine, which a test creates and Dispose removes. Parallel runs are disabled for the whole
 * assembly, since tests share the console, this registry key and process-wide environment
 * variables.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using IWISetupHelper;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talsatia.Tests
{
    public class SetupHelperTests : IDisposable
    {
        private const string RegistryKey = @"SOFTWARE\CydaLix\Intrazone\1.00";
        private readonly string root = Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N"));

        public SetupHelperTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "org", "acme"));
            Directory.CreateDirectory(Path.Combine(root, "org", "beta"));
            Directory.CreateDirectory(Path.Combine(root, "orgtempl", "reports", "letters"));
            File.WriteAllText(Path.Combine(root, "orgtempl", "reports", "Report.doc"), "report");
            File.WriteAllText(Path.Combine(root, "orgtempl", "reports", "letters", "Letter.doc"), "letter");
        }

        public void Dispose()
        {
            // Passing false keeps the delete from throwing when the key was never created.
            Registry.LocalMachine.DeleteSubKeyTree(RegistryKey, false);
            Directory.Delete(root, true);
        }

        /// <summary>
        /// targetDir is the root that holds org and orgtempl; the other parameters describe the
        /// Word solution being set up.
        /// </summary>
        private static UpdateManifest Setup(string targetDir)
        {
            InstallContext context = new InstallContext();
            context.Parameters["targetDir"] = targetDir;
            context.Parameters["documentName"] = "WordReport.doc";
            context.Parameters["solutionName"] = "WordReport";
            context.Parameters["applicationManifestVersion"] = "1.0.0.0";
            return new UpdateManifest { Context = context };
        }

        private static string Run(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restoring in finally keeps a throwing Commit from leaving the console redirected
                // for later tests.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void CommitCopiesTheTemplateReportsIntoEveryOrganisation()
        {
            // an existing, older copy is overwritten
            Directory.CreateDirectory(Path.Combine(root, "org", "beta", "reports"));
            File.WriteAllText(Path.Combine(root, "org", "beta", "reports", "Report.doc"), "old");

            // Commit copies orgtempl/reports with its subfolders into the reports folder of every
            // organisation under org.
            string output = Run(() => Setup(root).Commit(new Hashtable()));

            Assert.DoesNotContain("Error in Setup!", output);
            foreach (string org in new[] { "acme", "beta" })
            {
                Assert.Equal("report", File.ReadAllText(Path.Combine(root, "org", org, "reports", "Report.doc")));
                Assert.Equal("letter", File.ReadAllText(Path.Combine(root, "org", org, "reports", "letters", "Letter.doc")));
            }

            // a failure fails the commit
            Directory.Delete(Path.Combine(root, "org"), true);
            // With no org folder to copy into, Commit throws InstallException instead of only
            // writing its error message.
            Assert.Throws<InstallException>(() => Run(() => Setup(root).Commit(new Hashtable())));
        }

        [Fact]
        public void UninstallEndsCleanlyWithTheCompaniesFolderInTheRegistry()
        {
            // Uninstall reads its companies folder from this value.
            Registry.LocalMachine.CreateSubKey(RegistryKey).SetValue("CompaniesRootDir", Path.Combine(root, "org"));

            string output = Run(() => Setup(root).Uninstall(new Hashtable()));

            Assert.DoesNotContain("Error in Setup!", output);
        }

        [Fact]
        public void UninstallReportsAnErrorWithoutTheRegistryValue()
        {
            // The key is removed first, so the value is absent even if another test left it
            // behind.
            Registry.LocalMachine.DeleteSubKeyTree(RegistryKey, false);

            string output = Run(() => Setup(root).Uninstall(new Hashtable()));

            Assert.Contains("Error in Setup!", output);
        }
    }
}
