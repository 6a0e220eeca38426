using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// The program keeps its state in static classes (Var, OffLineIO's command database, the ports),
// so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA.Tests
{
    /// <summary>
    /// Starts the module simulator of stubs/ once for the tests of the "Sim" collection: COM0 (the
    /// backplane) and COM1 (a bus) appear in the test folder, served from modules.txt.
    /// </summary>
    public sealed class SimFixture : IDisposable
    {
        private readonly Process sim;

        public SimFixture()
        {
            Utility.Init();
            string dir = Directory.GetCurrentDirectory();
            File.Delete("COM1");
            sim = Process.Start(new ProcessStartInfo("mono", "DconSim.exe \"" + dir + "\" modules.txt")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            sim.ErrorDataReceived += (s, e) => { };
            sim.BeginErrorReadLine();
            for (int i = 0; i < 100 && !File.Exists("COM1"); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            if (!sim.HasExited)
                sim.Kill();
            sim.WaitForExit();
        }
    }

    [CollectionDefinition("Sim")]
    public class SimCollection : ICollectionFixture<SimFixture>
    {
    }
}
