using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using belmevel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace belmevel.Tests
{
    /// <summary>
    /// Runs a test's windows on their own STA thread, closes each message box that they open and
    /// hands each dialog shown with ShowDialog to the test.
    /// </summary>
    internal static class Gui
    {
        /// <summary>A fresh copy of the shipped data folder (under the test output), made the data folder and the current folder.</summary>
        internal static string Data()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "runs", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                if (file.EndsWith(".dbf") || file.EndsWith(".html")) { File.Copy(file, Path.Combine(folder, Path.GetFileName(file))); }
            }
            DorvalixConf.ABAsukoht = folder;
            Environment.CurrentDirectory = folder;
            return folder;
        }

        /// <summary>Runs body; returns the texts of the message boxes, each closed as it opens.</summary>
        internal static List<string> Run(Action body, Action<Form> dialog = null)
        {
            List<string> messages = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Visible || !handled.Add(form)) { continue; }
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                            form.Close();
                        }
                        else if (form.Modal && dialog != null)
                        {
                            // Outside the tick, so that the timer closes the message boxes that it opens.
                            form.BeginInvoke(dialog, form);
                        }
                    }
                };
                timer.Start();
                // A window's exception that Windows Forms catches fails the test too.
                ThreadExceptionEventHandler caught = (sender, e) => error = error ?? e.Exception;
                Application.ThreadException += caught;
                try { body(); }
                catch (Exception e) { error = e; }
                Application.ThreadException -= caught;
                timer.Dispose();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) { form.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the windows did not finish");
            if (error != null) { ExceptionDispatchInfo.Capture(error).Throw(); }
            return messages;
        }

        /// <summary>Lets the form handle its pending messages.</summary>
        internal static void Pump()
        {
            for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
            Pump();
        }
    }
}
