using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QP_V4;
using Xunit;

namespace QP_V4.Tests
{
    /// <summary>
    /// Starts the main window as Program.Main does, reaches its private members by name, and
    /// answers the modal windows it opens.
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

        /// <summary>
        /// Puts a film clip of the given frame colors in slot m of program p, with its film in
        /// the program's folder, as an import leaves it, and refreshes the views.
        /// </summary>
        public static void AddClip(Form1 form, int p, int m, string name, params System.Drawing.Color[] frames)
        {
            int w = Prj<int>(form, "width"), h = Prj<int>(form, "height");
            string baseDir = Prj<string>(form, "Dir_Work") + "\\Prog" + p;
            Film.Write(baseDir + "\\" + name + ".qpf", w, h, frames);
            Form1.Mo[,] mov = Get<Form1.Mo[,]>(form, "MOV");
            mov[p, m].Mode = "P";
            mov[p, m].Name = name;
            mov[p, m].BaseDir = baseDir;
            mov[p, m].dir = baseDir + "\\" + name + ".qpf";
            mov[p, m].lenth = mov[p, m].stop = mov[p, m].lenth_real = frames.Length;
            mov[p, m].CadrDisp = mov[p, m].CadrSource = new System.Drawing.Rectangle(0, 0, w, h);
            Get<int[]>(Get<object>(form, "Prj"), "Prog_Active")[p] = 1;
            Call(form, "Update_Prog_FramMax");
            Call(form, "Tree");
            Call(form, "Update_pictureBox2");
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        /// <summary>Sets a field of Form1's Prj struct.</summary>
        public static void SetPrj(Form1 form, string name, object value)
        {
            object prj = Get<object>(form, "Prj");
            Set(prj, name, value);
            Set(form, "Prj", prj);
        }

        public static T Prj<T>(Form1 form, string name)
        {
            return Get<T>(Get<object>(form, "Prj"), name);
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

        /// <summary>
        /// Runs action. Each modal window it opens goes, in turn, to the next answer, which runs
        /// once the window is up; any further window is closed. Every answer must be used.
        /// Progress windows (no control box) close themselves and are left alone.
        /// </summary>
        public static void Modal(Action action, params Action<Form>[] answers)
        {
            int next = 0;
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Visible && f.ControlBox && !seen.Contains(f))
                    {
                        seen.Add(f);
                        Action<Form> answer = next < answers.Length ? answers[next++] : (x => x.Close());
                        f.BeginInvoke((Action)(() => answer(f)));
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Equal(answers.Length, next);
        }

        public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
        public static readonly Action<Form> OK = f => f.DialogResult = DialogResult.OK;

        /// <summary>Answers a file dialog with path and its Save or Open button.</summary>
        public static Action<Form> FileName(string path)
        {
            return f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }
    }
}
