using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GalraNo.Tests
{
    /// <summary>
    /// Drives the program's forms the way a user does: reads their controls and calls their handlers.
    /// </summary>
    static class FormDriver
    {
        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs act on the first open form of type T once the modal loop shows it.
        /// </summary>
        public static Timer WhenShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            return timer;
        }
    }
}
