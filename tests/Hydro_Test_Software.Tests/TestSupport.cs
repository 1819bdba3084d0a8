using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's forms share static state (colour index, recorded-variable count), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// Paths of the checkout, found by walking up from the test assembly to the folder holding test.sh.
    /// </summary>
    public static class Repo
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            // CodeBase, not Location: the runner may shadow-copy the test assembly elsewhere.
            string dir = Path.GetDirectoryName(new Uri(typeof(Repo).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(dir, "test.sh")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        /// <summary>
        /// A live test page as Main builds it. Disposing a page does not stop its display timer,
        /// which would go on probing the gauges of later tests, so it is stopped then.
        /// </summary>
        public static PressureTestPage LivePage()
        {
            PressureTestPage page = new PressureTestPage();
            page.Disposed += (s, e) => Field<System.Windows.Forms.Timer>(page, "DisplayUpdateTimer").Stop();
            return page;
        }

        /// <summary>
        /// A live page whose display is left as a stopped recording leaves it, the state in which the user
        /// reaches File ▸ Import and Upload: stopRecordingMethod stops the display timer and sets
        /// weAreDoneRecording, so no tick starts it again. A running display would query the imported
        /// gauges, whose default serial port is the machine's /dev/ttyS0 where it has one.
        /// </summary>
        public static PressureTestPage StoppedPage()
        {
            PressureTestPage page = LivePage();
            Field<System.Windows.Forms.Timer>(page, "DisplayUpdateTimer").Stop();
            page.GetType().GetField("weAreDoneRecording", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, true);
            return page;
        }

        /// <summary>
        /// A fresh C: tree laid out as start.sh lays it out: the firmware folder with the program's
        /// firmware files, and the links that keep C:\ paths resolving from inside it.
        /// </summary>
        public static string MakeDrive()
        {
            string root = TempFolder();
            string firmware = Path.Combine(root, "C:", "ProgramData", "HydroApp", "Firmware");
            Directory.CreateDirectory(firmware);
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "src", "Hydro_Test_Software", "Firmware")))
                File.Copy(file, Path.Combine(firmware, Path.GetFileName(file)));
            Link(Path.GetDirectoryName(Path.GetDirectoryName(firmware)), "..", "C:");
            Link(firmware, "../../..", "C:");
            Link(firmware, ".", @"C:\ProgramData\HydroApp\Firmware");
            return root;
        }

        static void Link(string folder, string target, string name)
        {
            Process ln = Process.Start(new ProcessStartInfo("ln", "-s " + target + " \"" + name + "\"") { WorkingDirectory = folder, UseShellExecute = false });
            ln.WaitForExit();
            Assert.Equal(0, ln.ExitCode);
        }

        /// <summary>A new empty folder under the system temp folder.</summary>
        public static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hydro-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Calls a non-public method of the program by name.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Reads a non-public field of the program by name.</summary>
        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }
    }

    /// <summary>
    /// One simulated gauge (stubs/gauge/gauge.py) on /dev/ttyACM&lt;port&gt;, with its memory in a fresh file.
    /// </summary>
    public sealed class SimulatedGauge : IDisposable
    {
        readonly Process process;
        public readonly string PortName;

        public SimulatedGauge(int port, string options = "")
        {
            PortName = "/dev/ttyACM" + port;
            string memory = Path.Combine(Repo.TempFolder(), "gauge.json");
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(Repo.Root, "stubs", "gauge", "gauge.py") + " --port " + port + " --memory " + memory + " " + options)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = process.StandardOutput.ReadLine();
            Assert.StartsWith("ready", line);
        }

        /// <summary>Unplugs the gauge: SIGTERM lets it remove its port link.</summary>
        public void Dispose()
        {
            if (!process.HasExited)
            {
                Process.Start("kill", process.Id.ToString()).WaitForExit();
                process.WaitForExit(5000);
            }
        }
    }

    /// <summary>
    /// Answers the modal dialogs (message boxes included) that open while it lives: each tick of a
    /// timer on the test's thread hands every open modal form to the handler, which fills it in and
    /// closes it. The texts of the message boxes seen are kept.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        public readonly List<string> Messages = new List<string>();

        public DialogAnswerer(Action<Form> handler = null)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else if (handler != null)
                    {
                        handler(form);
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Lets the timers and queued events of the test's thread run for a while.</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
