using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AudioDjStudioApi.Tests
{
    // What the program tests share to drive a form on the test thread.
    internal static class Forms
    {
        // Runs the form's messages until the condition holds or the time is up.
        internal static bool Pump(Func<bool> until, int timeoutMs = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        // Message boxes are modal: the timer this returns, run by their loop, notes their text in
        // messages and closes them.
        internal static System.Windows.Forms.Timer CloseMessageBoxes(List<string> messages)
        {
            System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 50 };
            boxCloser.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                        break;
                    }
                }
            };
            boxCloser.Start();
            return boxCloser;
        }
    }
}
