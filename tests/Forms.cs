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

        // A program's System.Timers.Timer is not among its form's components: it goes on ticking
        // after the form is closed, each tick reaching for the form from a pool thread, until the
        // test run ends. The program's process ends with its form; a test stops the form's timers
        // before closing it.
        internal static void StopTimers(Form form)
        {
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(System.Timers.Timer)))
                ((System.Timers.Timer)field.GetValue(form))?.Dispose();
        }

        // The control and all the controls inside it, at any depth.
        internal static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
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

        // Clicks the button and runs acts[i] on the i-th window it opens modally over owner (the
        // windows already shown are left alone); a window that an act leaves open is closed.
        internal static void ClickWithModals(Form owner, Button button, params Action<Form>[] acts)
        {
            ClickWithModals(owner, button.PerformClick, acts);
        }

        // The same for any click, such as a menu item's.
        internal static void ClickWithModals(Form owner, Action click, params Action<Form>[] acts)
        {
            List<Form> handled = new List<Form>();
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            Exception error = null;
            Form shown = null;
            DateTime shownAt = DateTime.Now;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != owner && f.Visible && !handled.Contains(f) && !open.Contains(f));
                if (modal == null || handled.Count == acts.Length) return;
                // A file dialog lists its folder from threads that report to it: it is answered once
                // they are done, or their report fails with the window gone.
                if (All(modal).Any(c => c.GetType().Name == "MWFFileView"))
                {
                    if (modal != shown) { shown = modal; shownAt = DateTime.Now; }
                    if (DateTime.Now < shownAt.AddMilliseconds(1500)) return;
                }
                handled.Add(modal);
                try { acts[handled.Count - 1](modal); } catch (Exception e) { error = error ?? e; }
                if (modal.Visible) modal.Close();
            };
            timer.Start();
            click();
            timer.Dispose();
            if (error != null) throw new Exception("In a modal window: " + error.Message, error);
            Assert.Equal(acts.Length, handled.Count);
        }

        // The act that types the path into a file dialog's name box and opens it.
        internal static Action<Form> ChooseFile(string path)
        {
            return dialog =>
            {
                All(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open").PerformClick();
            };
        }
    }
}
