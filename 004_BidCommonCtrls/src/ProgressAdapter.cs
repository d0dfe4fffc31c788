/*
 * Drives a label and progress bar pair: SetMax resets and shows both, each Step advances the bar
 * and updates the text, and HideStep hides them again.
 */
using System.Windows.Forms;

namespace Bid.Common.Ctrls
{
    /// <summary>
    /// Shows a task's progress on a label and a progress bar.
    /// </summary>
    public class ProgressAdapter
    {
        private Label m_Label;
        private ProgressBar m_Bar;

        public ProgressAdapter(Label label, ProgressBar bar)
        {
            m_Label = label;
            m_Bar = bar;
        }

        public void SetMax(int max, string msg)
        {
            m_Bar.Maximum = max;
            m_Bar.Value = 0;
            m_Label.Visible = true;
            m_Bar.Visible = true;
            Show(msg);
        }

        public void Step(string msg)
        {
            // Advances by the bar's Step, which is 10 by default, and stops at Maximum.
            m_Bar.PerformStep();
            Show(msg);
        }

        public void HideStep()
        {
            m_Label.Visible = false;
            m_Bar.Visible = false;
        }

        private void Show(string msg)
        {
            m_Label.Text = msg;
            // Immediate repaints keep the text current while the UI thread stays busy with the
            // task.
            m_Label.Refresh();
            m_Bar.Refresh();
        }
    }
}
