using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DisplayLog.Tests
{
    /// <summary>
    /// Answers the modal dialogs and message boxes that a test raises, as a user would: a timer
    /// that runs inside the dialogs' own message loops hands each newly opened form, one after
    /// another, to the next step.
    /// </summary>
    internal static class Modal
    {
        private static Timer running;

        /// <summary>
        /// Runs each step on the next form that opens, a form a step. For two seconds after the
        /// last step, a further form is closed and noted as unexpected, so that a test never
        /// waits on it.
        /// </summary>
        public static ModalRun Steps(params Action<Form>[] steps)
        {
            running?.Dispose();
            var run = new ModalRun();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int graceTicks = 10;
            var timer = running = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
                if (run.StepsRun == steps.Length && --graceTicks == 0)
                {
                    timer.Dispose();
                }
                if (form == null)
                {
                    return;
                }
                seen.Add(form);
                if (run.StepsRun == steps.Length)
                {
                    run.Unexpected.Add(form.Text);
                    form.Close();
                    return;
                }
                steps[run.StepsRun++](form);
            };
            timer.Start();
            return run;
        }

        /// <summary>
        /// Clicks the button with the given text, first noting the form's caption and message
        /// (Mono's message box keeps its message in a field of its own).
        /// </summary>
        public static Action<Form> Click(string button, List<string> texts = null)
        {
            return form =>
            {
                if (texts != null)
                {
                    texts.Add(form.Text);
                    texts.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string);
                }
                All<Button>(form).First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        /// <summary>
        /// Types a path into a file dialog and confirms it.
        /// </summary>
        public static Action<Form> ChooseFile(string path)
        {
            return form =>
            {
                All<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All<Button>(form).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T match)
                {
                    yield return match;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }
    }

    internal sealed class ModalRun
    {
        public int StepsRun;
        public readonly List<string> Unexpected = new List<string>();
    }
}
