// Stand-in for the used part of Orien.NetUi, a library not to be had.
using System.Windows.Forms;

namespace Orien.NetUi
{
    public class McConsole : Form
    {
        public bool Inivisible = true;
        TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public McConsole()
        {
            Controls.Add(box);
        }

        public void Log(string text)
        {
            box.AppendText(text + "\r\n");
            if (!Inivisible)
                Show();
        }

        public void Log(string label, string format, params object[] args)
        {
            Log(label + string.Format(format, args));
        }
    }

    public static class McInputBox
    {
        public static DialogResult Show(string title, string prompt, string label, ref string value, bool password)
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var box = new TextBox { Text = value, UseSystemPasswordChar = password, Dock = DockStyle.Top };
            using (var form = new Form { Text = title, Height = 150, AcceptButton = ok, CancelButton = cancel })
            {
                form.Controls.AddRange(new Control[] { ok, cancel, box, new Label { Text = label, Dock = DockStyle.Top }, new Label { Text = prompt, Dock = DockStyle.Top } });
                form.ActiveControl = box;
                var result = form.ShowDialog();
                value = box.Text;
                return result;
            }
        }
    }
}
