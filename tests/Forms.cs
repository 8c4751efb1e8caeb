using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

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

        // The control and every control inside it.
        internal static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // Clicks the button and runs acts[i] on the i-th window it opens modally over owner; a
        // window that an act leaves open is closed.
        internal static void ClickWithModals(Form owner, Button button, params Action<Form>[] acts)
        {
            List<Form> handled = new List<Form>();
            Exception error = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != owner && f.Visible && !handled.Contains(f));
                if (modal == null || handled.Count == acts.Length) return;
                handled.Add(modal);
                try { acts[handled.Count - 1](modal); } catch (Exception e) { error = error ?? e; }
                if (modal.Visible) modal.Close();
            };
            timer.Start();
            button.PerformClick();
            timer.Dispose();
            if (error != null) throw new Exception("In a modal window: " + error.Message, error);
            Assert.Equal(acts.Length, handled.Count);
        }
    }
}
