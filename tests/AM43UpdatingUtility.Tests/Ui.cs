using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AM43UpdatingUtility.Tests
{
    /// <summary>
    /// One UI thread with a running message loop for all tests, as the program has one; tests
    /// drive the forms through it and wait on it.
    /// </summary>
    static class Ui
    {
        static Control anchor;

        static Ui()
        {
            // the program takes its working folder as the one holding its files
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // the thread touches no static member of Ui: it would wait for this constructor
            var ready = new ManualResetEvent(false);
            Control created = null;
            var thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
                created = new Control();
                IntPtr handle = created.Handle;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            anchor = created;
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)anchor.Invoke(work);
        }

        public static void Run(Action work)
        {
            anchor.Invoke(work);
        }

        /// <summary>Starts work without waiting for it, for work that opens a modal box.</summary>
        public static void Post(Action work)
        {
            anchor.BeginInvoke(work);
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            while (!Run(condition))
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        public static void Click(object owner, string button)
        {
            Run(() => Field<Button>(owner, button).PerformClick());
        }

        /// <summary>Raises one of the form's own event handlers, as a click on a list does.</summary>
        public static void Raise(object owner, string handler)
        {
            Run(() => owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty }));
        }

        public static T OpenForm<T>() where T : Form
        {
            return Run(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));
        }

        /// <summary>Waits for a file dialog, types the path into it and presses the button.</summary>
        public static void AnswerFile(string path, string button)
        {
            Form dialog = null;
            WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible)) != null, "a file dialog");
            Run(() =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>
        /// Waits for a message box, presses the button with the given text as a user would and
        /// returns the box's message.
        /// </summary>
        public static string Answer(string button, int seconds = 15)
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null, "a message box", seconds);
            return Run(() =>
            {
                string message = Field<string>(box, "msgbox_text");
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                return message;
            });
        }
    }
}
