/*
 * Helpers the form tests share: pumping the message loop until a condition holds, reading private
 * fields by reflection, and dismissing message boxes that an action opens. The assembly attribute
 * makes the tests run one at a time, since they share the registry store, the log file, the cursor
 * and OsHelper's static fields.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    internal static class FormTestHelpers
    {
        /// <summary>
        /// Runs the message loop until the condition holds or two seconds pass.
        /// </summary>
        internal static bool PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 2000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            // The condition is checked once more after the loop, so a timeout returns its final
            // value rather than throwing.
            return condition();
        }

        internal static T Field<T>(object owner, string name)
        {
            // Only fields declared on the runtime type are found; a wrong name makes GetField
            // return null and this line throw.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Runs action and closes the message box it opens; returns how many were closed.
        /// </summary>
        internal static int CloseMessageBoxes(Action action)
        {
            int closed = 0;
            using (Timer timer = new Timer { Interval = 200 })
            {
                // A WinForms timer ticks on the UI thread, so it keeps firing inside the message
                // box's modal loop while action is still blocked.
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            closed++;
                            form.Close();
                            // Closing changes Application.OpenForms, so each tick closes at most
                            // one box and stops enumerating.
                            break;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }
    }
}
