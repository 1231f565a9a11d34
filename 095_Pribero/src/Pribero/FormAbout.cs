namespace Pribero
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>The About box: the filter's name, version and an OK button.</summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Label label = new Label();
            // The version is read from the assembly at run time, so it follows the assembly's
            // version attribute.
            label.Text = "Psychedelic\r\nVersion " + typeof(FormAbout).Assembly.GetName().Version;
            label.Location = new Point(12, 12);
            label.Size = new Size(216, 40);
            Button ok = new Button();
            ok.Text = "OK";
            // When the form is shown modally, this result closes it with no click handler;
            // AcceptButton lets Enter do the same.
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(152, 60);
            this.Text = "About";
            this.ClientSize = new Size(240, 96);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            this.Controls.Add(label);
            this.Controls.Add(ok);
        }
    }
}
