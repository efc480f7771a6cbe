/*
 * Builds fixed-size, centred dialogs with a bold caption above the message and a row of answer
 * buttons at the bottom. The two subclasses only choose the buttons, and each button carries the
 * DialogResult the dialog closes with when it is shown modally.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MessageBoxStyle
{
    /// <summary>
    /// Hộp thông báo: tiêu đề là tiêu đề cửa sổ, rồi lời dẫn, nội dung và các nút trả lời.
    /// </summary>
    public abstract class MessageBoxStyle_Base : Form
    {
        protected MessageBoxStyle_Base(string title, string caption, string message, params Button[] buttons)
        {
            this.Text = title;
            this.ClientSize = new Size(460, 220);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            FlowLayoutPanel panel_Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            // Right-to-left flow puts the first control added at the right, so adding in reverse
            // keeps the given order from left to right, e.g. Có then Không.
            for (int i = buttons.Length - 1; i >= 0; i--)
                panel_Buttons.Controls.Add(buttons[i]);
            Label label_Message = new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(10) };
            Label label_Caption = new Label { Text = caption, Dock = DockStyle.Top, Height = 50, Padding = new Padding(10), Font = new Font(Font, FontStyle.Bold) };
            // Docking is laid out from the last control added to the first, so the panel and
            // caption take their strips before the message fills the rest; a message added last
            // would cover them.
            this.Controls.Add(label_Message);
            this.Controls.Add(label_Caption);
            this.Controls.Add(panel_Buttons);
            // Needs at least one button: the first answers Enter and the last answers Esc, so in
            // the one-button box both give OK.
            this.AcceptButton = buttons[0];
            this.CancelButton = buttons[buttons.Length - 1];
        }
    }

    public class MessageBoxStyle_Ok : MessageBoxStyle_Base
    {
        public MessageBoxStyle_Ok(string title, string caption, string message)
            : base(title, caption, message, new Button { Text = "Đồng ý", DialogResult = DialogResult.OK })
        {
        }
    }

    public class MessageBoxStyle_YesNo : MessageBoxStyle_Base
    {
        public MessageBoxStyle_YesNo(string title, string caption, string message)
            : base(title, caption, message,
                new Button { Text = "Có", DialogResult = DialogResult.Yes },
                new Button { Text = "Không", DialogResult = DialogResult.No })
        {
        }
    }
}
