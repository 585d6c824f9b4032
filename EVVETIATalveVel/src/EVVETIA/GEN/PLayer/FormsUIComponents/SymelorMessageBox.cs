using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// Modal replacement for MessageBox: a plain window with the caption, an optional system
    /// icon, the message and a row of buttons. Each instance is shown once; ShowBalloon disposes
    /// it when it closes.
    /// </summary>
    public class SymelorMessageBox : Form
    {
        private const int BalloonMargin = 12;
        private const int MaxTextWidth = 380;
        private const int MinWidth = 200;
        private const int IconSize = 32;
        private static readonly Size ButtonSize = new Size(75, 23);

        private static readonly Color BalloonToColor = Color.FromArgb(219, 240, 255);

        private readonly string m_sCaption;
        private Font m_TitleFont;
        private Icon m_Icon;
        private Rectangle m_rcTitle;
        private Rectangle m_rcIcon;
        private Rectangle m_rcMessage;

        /// <param name="caption">Title shown at the top; null shows no title.</param>
        public SymelorMessageBox(string caption)
        {
            m_sCaption = caption ?? string.Empty;
            Buttons = MessageBoxButtons.OK;

            Text = m_sCaption;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = BalloonToColor;
        }

        /// <summary>
        /// Set by the callers (always false); the box has no tail.
        /// </summary>
        public bool ShowTail { get; set; }

        public MessageBoxIcon IconToShow { get; set; }

        public string MessageToShow { get; set; }

        public MessageBoxButtons Buttons { get; set; }

        /// <summary>
        /// Shows the box modally and returns the result of the button pressed.
        /// </summary>
        public DialogResult ShowBalloon()
        {
            try
            {
                BuildBalloon();
                return ShowDialog();
            }
            finally
            {
                Dispose();
            }
        }

        private void BuildBalloon()
        {
            SuspendLayout();

            m_TitleFont = new Font(Font, FontStyle.Bold);
            m_Icon = GetSystemIcon(IconToShow);
            string sMessage = MessageToShow ?? string.Empty;

            int y = BalloonMargin;
            Size titleSize = TextRenderer.MeasureText(m_sCaption, m_TitleFont);
            if (m_sCaption.Length > 0)
            {
                m_rcTitle = new Rectangle(new Point(BalloonMargin, y), titleSize);
                y += titleSize.Height + 8;
            }

            int textLeft = BalloonMargin;
            if (m_Icon != null)
            {
                m_rcIcon = new Rectangle(BalloonMargin, y, IconSize, IconSize);
                textLeft += IconSize + 10;
            }
            Size textSize = TextRenderer.MeasureText(sMessage, Font, new Size(MaxTextWidth, int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            int contentHeight = Math.Max(textSize.Height, m_Icon != null ? IconSize : 0);
            // The message is centred on the icon when it is shorter.
            m_rcMessage = new Rectangle(textLeft, y + (contentHeight - textSize.Height) / 2, textSize.Width, textSize.Height);
            y += contentHeight + 14;

            DialogResult[] results = GetButtonResults(Buttons);
            int buttonsWidth = results.Length * ButtonSize.Width + (results.Length - 1) * 6;
            int width = Math.Max(MinWidth, Math.Max(titleSize.Width, buttonsWidth) + 2 * BalloonMargin);
            width = Math.Max(width, m_rcMessage.Right + BalloonMargin);

            int x = width - BalloonMargin - buttonsWidth;
            foreach (DialogResult result in results)
            {
                Button button = new Button();
                button.Text = result.ToString();
                button.DialogResult = result;
                button.Size = ButtonSize;
                button.Location = new Point(x, y);
                button.UseVisualStyleBackColor = true;
                Controls.Add(button);
                x += ButtonSize.Width + 6;

                if (AcceptButton == null)
                    AcceptButton = button;
                if (result == DialogResult.Cancel || results.Length == 1)
                    CancelButton = button;
            }

            ClientSize = new Size(width, y + ButtonSize.Height + BalloonMargin);

            ResumeLayout(false);
        }

        private static DialogResult[] GetButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// Asterisk = Information, Hand = Error = Stop, Exclamation = Warning (same values).
        /// </summary>
        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    return SystemIcons.Information;
                case MessageBoxIcon.Hand:
                    return SystemIcons.Error;
                case MessageBoxIcon.Exclamation:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                default:
                    return null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (m_sCaption.Length > 0)
                TextRenderer.DrawText(g, m_sCaption, m_TitleFont, m_rcTitle, ForeColor, TextFormatFlags.NoPrefix);
            if (m_Icon != null)
                g.DrawIcon(m_Icon, m_rcIcon);
            TextRenderer.DrawText(g, MessageToShow ?? string.Empty, Font, m_rcMessage, ForeColor,
                TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_TitleFont != null)
            {
                m_TitleFont.Dispose();
                m_TitleFont = null;
            }
            base.Dispose(disposing);
        }
    }
}
