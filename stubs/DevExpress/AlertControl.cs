// Stand-in for DevExpress.XtraBars.Alerter.AlertControl of the commercial DevExpress WinForms suite:
// shows a small window with a caption and a text by its owner, which closes itself after a few seconds.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component
    {
        public AlertControl(IContainer container)
        {
            container.Add(this);
        }

        public void Show(Form owner, string caption, string text)
        {
            Form alert = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                ClientSize = new Size(260, 80)
            };
            alert.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            alert.Location = new Point(owner.Right - alert.Width, owner.Bottom - alert.Height);
            Timer timer = new Timer { Interval = 3000 };
            timer.Tick += delegate
            {
                timer.Dispose();
                alert.Close();
            };
            alert.Show();
            timer.Start();
        }
    }
}
