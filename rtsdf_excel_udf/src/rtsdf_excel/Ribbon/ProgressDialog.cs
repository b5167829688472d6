using System;
using System.Drawing;
using System.Windows.Forms;

namespace rtsdf_excel.Ribbon
{
    /// <summary>
    /// Shows the progress of sending feedback. Its button raises Canceled while the work runs and
    /// closes the dialog once the work is complete.
    /// </summary>
    public class ProgressDialog : Form
    {
        private Label _label;
        private ProgressBar _progressBar;
        private Button _btnCancel;
        private bool _complete;

        public event EventHandler Canceled;

        public ProgressDialog()
        {
            _label = new Label { AutoSize = false, Location = new Point(12, 12), Size = new Size(336, 34) };
            _progressBar = new ProgressBar { Location = new Point(12, 52), Size = new Size(336, 20), Style = ProgressBarStyle.Marquee };
            _btnCancel = new Button { Text = "Cancel", Location = new Point(273, 84), Size = new Size(75, 23) };
            _btnCancel.Click += _btnCancel_Click;

            this.ClientSize = new Size(360, 119);
            this.Controls.AddRange(new Control[] { _label, _progressBar, _btnCancel });
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Contact QUAREVIA Customer Support";
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            if (_complete)
            {
                Close();
                return;
            }
            // The work ends through SetProcessComplete, so the dialog stays open until it reports
            // the cancel.
            _btnCancel.Enabled = false;
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        public void SetText(string text)
        {
            _label.Text = text;
        }

        /// <summary>
        /// A percentage from 0 to 100; null shows a running marquee when the progress cannot be
        /// measured.
        /// </summary>
        public void SetProgress(int? percent)
        {
            if (percent.HasValue)
            {
                _progressBar.Style = ProgressBarStyle.Continuous;
                _progressBar.Value = Math.Max(0, Math.Min(100, percent.Value));
            }
            else
                _progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// On success the dialog closes with DialogResult.OK; otherwise it shows the text until the
        /// user closes it.
        /// </summary>
        public void SetProcessComplete(string text, bool successful)
        {
            _complete = true;
            _label.Text = text;
            if (successful)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            _progressBar.Style = ProgressBarStyle.Continuous;
            _progressBar.Value = 0;
            _btnCancel.Text = "Close";
            _btnCancel.Enabled = true;
        }
    }
}
