using System;
using System.Reflection;
using System.Windows.Forms;
using QP_V4;

namespace QP_V4.Tests
{
    /// <summary>
    /// Starts the main window as Program.Main does and reaches its private members by name.
    /// </summary>
    static class App
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, All).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Calls an event handler with no sender.</summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }
    }
}
