using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches the controls a form or user control keeps in private fields, and answers the message
    /// boxes it shows.
    /// </summary>
    internal static class WinForms
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the action; each window that opens meanwhile (a message box) is closed, and its
        /// caption is returned in order.
        /// </summary>
        public static List<string> CloseDialogs(Action action)
        {
            List<string> captions = new List<string>();
            List<Form> open = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                open.Add(form);
            }
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!open.Contains(form) && form.Visible)
                    {
                        captions.Add(form.Text);
                        form.Close();
                        return;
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
            return captions;
        }
    }
}
