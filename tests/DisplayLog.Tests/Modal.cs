using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DisplayLog.Tests
{
    /// <summary>
    /// Answers the modal dialogs and message boxes that a test raises, as a user would: a timer
    /// that runs inside the dialog's own message loop acts on the newest open form.
    /// </summary>
    internal static class Modal
    {
        public static void OnNextDialog(Action<Form> act)
        {
            var shownBefore = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !shownBefore.Contains(f));
                if (form == null)
                {
                    return;
                }
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box or dialog by clicking its button with the given text, and
        /// gives the text of its labels.
        /// </summary>
        public static List<string> Answer(string button)
        {
            var texts = new List<string>();
            OnNextDialog(form =>
            {
                texts.AddRange(All<Control>(form).Where(c => !(c is Button)).Select(c => c.Text));
                texts.Add(form.Text);
                All<Button>(form).First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
            return texts;
        }

        /// <summary>
        /// Types a path into the next file dialog and confirms it.
        /// </summary>
        public static void ChooseFile(string path)
        {
            OnNextDialog(form =>
            {
                All<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All<Button>(form).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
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
}
