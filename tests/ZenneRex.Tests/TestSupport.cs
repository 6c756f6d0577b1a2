using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The tests share one bench (one unit, one meter): run them one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenneRex.Tests
{
    /// <summary>
    /// The bench stand-in started by stubs/bench/start: its ports, its unit values and what the unit received
    /// </summary>
    public static class Bench
    {
        /// <summary>
        /// BENCH_DIR overrides the default directory.
        /// </summary>
        public static readonly string Dir = Environment.GetEnvironmentVariable("BENCH_DIR") ?? "/tmp/zennerex-bench";
        public static readonly string UnitPort = Path.Combine(Dir, "unit");
        public static readonly string MeterPort = Path.Combine(Dir, "meter");

        public static string Received(string aName)
        {
            return Path.Combine(Dir, "received", aName);
        }

        /// <summary>
        /// Sets unit.ini values until disposed
        /// </summary>
        public static IDisposable Set(params string[] aKeyValues)
        {
            string lFile = Path.Combine(Dir, "unit.ini");
            // The whole file is kept and written back unchanged on dispose. Nested Sets must
            // therefore be disposed innermost first, or an outer value is lost.
            string[] lOld = File.ReadAllLines(lFile);
            List<string> lNew = lOld.ToList();
            foreach (string lKeyValue in aKeyValues)
            {
                // '=' is appended so "voltage" never removes a "voltage2=" line.
                string lKey = lKeyValue.Split('=')[0] + "=";
                lNew.RemoveAll(l => l.StartsWith(lKey));
                lNew.Add(lKeyValue);
            }
            File.WriteAllLines(lFile, lNew);
            // Waits 1.1 s after each write before the caller goes on, and again after restoring.
            System.Threading.Thread.Sleep(1100);
            return new Restore(() => { File.WriteAllLines(lFile, lOld); System.Threading.Thread.Sleep(1100); });
        }

        private class Restore : IDisposable
        {
            private readonly Action gAction;
            public Restore(Action aAction) { gAction = aAction; }
            public void Dispose() { gAction(); }
        }
    }

    /// <summary>
    /// Answers the message boxes shown on this thread while it lives, and keeps "caption: text" of each
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly Func<string, string, string> gAnswer;
        /// <summary>
        /// A WinForms timer ticks only while this thread pumps messages, as it does while a modal
        /// message box is open.
        /// </summary>
        private readonly Timer gTimer = new Timer();

        // aAnswer gives the button text ("OK", "Yes", "No") for a caption and text
        public Dialogs(Func<string, string, string> aAnswer)
        {
            gAnswer = aAnswer;
            gTimer.Interval = 100;
            gTimer.Tick += answer;
            gTimer.Start();
        }

        /// <summary>
        /// Presses OK on every box.
        /// </summary>
        public Dialogs(string aButton = "OK") : this((c, t) => aButton) { }

        private void answer(object sender, EventArgs e)
        {
            // Copied first, since clicking closes forms and changes OpenForms.
            foreach (Form lForm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (lForm.GetType().Name != "MessageBoxForm" || !lForm.Visible)
                {
                    continue;
                }
                // Read from a private field by reflection. A rename makes GetField return null and
                // the call throw.
                string lText = (string)lForm.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lForm);
                string lButton = gAnswer(lForm.Text, lText);
                // Falls back to the first button when none carries the answer text.
                Button lPress = lForm.Controls.OfType<Button>().FirstOrDefault(b => b.Text == lButton) ?? lForm.Controls.OfType<Button>().First();
                Seen.Add(lForm.Text + ": " + lText);
                lPress.PerformClick();
            }
        }

        public bool Saw(string aPart)
        {
            return Seen.Any(s => s.Contains(aPart));
        }

        public void Dispose()
        {
            gTimer.Stop();
            gTimer.Dispose();
        }
    }
}
