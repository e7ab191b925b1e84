using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IXRARIO.Tests
{
    /// <summary>
    /// Runs the forms on one UI thread with its own message loop, as the program does, so that
    /// the controls' BeginInvoke calls and modal dialogs run while a test waits for them.
    /// </summary>
    internal static class Ui
    {
        private static readonly SynchronizationContext context_;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            SynchronizationContext context = null;
            Thread thread = new Thread(() =>
            {
                using (new Control()) { }
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            context_ = context;
        }

        /// <summary>Runs the function on the UI thread and returns its result.</summary>
        public static T Run<T>(Func<T> function)
        {
            T result = default(T);
            Exception error = null;
            context_.Send(_ => { try { result = function(); } catch (Exception e) { error = e; } }, null);
            if (error != null) throw new Exception("On the UI thread: " + error.Message, error);
            return result;
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        /// <summary>Queues the action, for one that opens a modal dialog.</summary>
        public static void Post(Action action)
        {
            context_.Post(_ => action(), null);
        }

        /// <summary>Waits until the probe, run on the UI thread, gives a value other than null or false.</summary>
        public static T WaitFor<T>(Func<T> probe, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                T value = Run(probe);
                if (value != null && !(value is bool b && !b)) return value;
                if (DateTime.Now > end) throw new TimeoutException("Waited in vain for " + probe.Method.Name);
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits for an open form of the type (and the caption, when given).</summary>
        public static T WaitForForm<T>(string text = null) where T : Form
        {
            return WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => text == null || f.Text == text));
        }

        /// <summary>The message box shown, or null; run on the UI thread.</summary>
        public static Form OpenMessageBox()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>Waits for a message box, returns its text and closes it.</summary>
        public static string CloseMessageBox()
        {
            Form box = WaitFor(OpenMessageBox);
            return Run(() =>
            {
                string text = (string)Field(box, "msgbox_text");
                box.Close();
                return text;
            });
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(target);
            }
            return null;
        }

        /// <summary>The menu item found by its path of texts, '&amp;' left out.</summary>
        public static ToolStripMenuItem MenuItem(ToolStripItemCollection items, params string[] path)
        {
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            return item;
        }

        public static void ClickMenu(ToolStripItemCollection items, params string[] path)
        {
            MenuItem(items, path).PerformClick();
        }
    }
}
