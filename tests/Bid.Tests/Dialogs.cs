using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Bid.Tests
{
    /// <summary>
    /// Drives the program's dialogs as their user would.
    /// </summary>
    static class Dialogs
    {
        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Runs call, which shows a TForm as a dialog, and act on that dialog once it shows; a
        /// fault in act cancels the dialog and is thrown from here.
        /// </summary>
        public static R Run<TForm, R>(Func<R> call, Action<TForm> act) where TForm : Form
        {
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                try { act(form); }
                catch (Exception ex) { error = ex; form.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            R result = call();
            timer.Dispose();
            if (error != null) throw new Exception("in the dialog", error);
            return result;
        }
    }
}
