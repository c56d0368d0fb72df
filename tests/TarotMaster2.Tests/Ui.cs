using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tools;

namespace TarotMaster2.Tests
{
    /// <summary>
    /// Drives the forms as a user does: private controls by name, clicks, and the message boxes they open.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs act and closes every modal box it opens; returns their titles.</summary>
        public static List<string> Boxes(Action act)
        {
            var titles = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    titles.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return titles;
        }

        public static string[] Lines(string file)
        {
            return File.ReadAllLines(Path.Combine(new FileHelper().GetPath(), "txt", file));
        }
    }
}
