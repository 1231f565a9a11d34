using System;
using System.Drawing;
using System.Windows.Forms;
using TELSABEX;

namespace PaintDotNet.Effects
{
    /// <summary>Edits an Object3DConfigToken: the object type, the eye and the up direction.</summary>
    public class Object3DConfigDialog
        : PaintDotNet.Effects.EffectConfigDialog
    {
        private ComboBox objectComboBox;
        private NumericUpDown[] eyeUpDowns;
        private NumericUpDown[] upUpDowns;
        private Button okButton;
        private Button cancelButton;
        private bool initializing;

        public Object3DConfigDialog()
        {
            // The boxes must exist before the token's values are loaded into them.
            InitializeComponent();
            InitDialogFromToken(theEffectToken);
        }

        private void InitializeComponent()
        {
            this.objectComboBox = new ComboBox();
            this.okButton = new Button();
            this.cancelButton = new Button();

            Label objectLabel = new Label() { Text = "Object:", Bounds = new Rectangle(8, 11, 60, 18) };
            this.objectComboBox.SetBounds(70, 8, 120, 22);
            this.objectComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.objectComboBox.Items.AddRange(Enum.GetNames(typeof(Object3DConfigToken.ObjectType)));
            this.objectComboBox.SelectedIndexChanged += this.OnChanged;
            this.Controls.AddRange(new Control[] { objectLabel, this.objectComboBox });
            this.eyeUpDowns = AddVectorRow("Eye:", 40);
            this.upUpDowns = AddVectorRow("Up:", 70);

            this.okButton.Text = "OK";
            this.okButton.SetBounds(86, 104, 75, 25);
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.SetBounds(167, 104, 75, 25);
            this.cancelButton.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(250, 138);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "3D Object";
            this.Controls.AddRange(new Control[] { this.okButton, this.cancelButton });
        }

        // A label and three number boxes (X, Y, Z) on one row.
        private NumericUpDown[] AddVectorRow(string caption, int top)
        {
            this.Controls.Add(new Label() { Text = caption, Bounds = new Rectangle(8, top + 3, 60, 18) });
            NumericUpDown[] boxes = new NumericUpDown[3];
            for (int i = 0; i < 3; ++i)
            {
                // Token coordinates outside -1000 to 1000 make loading throw; the default eye of
                // 25 fits.
                boxes[i] = new NumericUpDown() { Minimum = -1000, Maximum = 1000, DecimalPlaces = 1, Bounds = new Rectangle(70 + 60 * i, top, 56, 22) };
                boxes[i].ValueChanged += this.OnChanged;
                this.Controls.Add(boxes[i]);
            }
            return boxes;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (!this.initializing)
            {
                FinishTokenUpdate();
            }
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new Object3DConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            Object3DConfigToken token = (Object3DConfigToken)theEffectToken;
            // The cast relies on list position matching the enum value.
            token.ObjType = (Object3DConfigToken.ObjectType)this.objectComboBox.SelectedIndex;
            token.Eye = new Vector3D((float)this.eyeUpDowns[0].Value, (float)this.eyeUpDowns[1].Value, (float)this.eyeUpDowns[2].Value);
            token.Up = new Vector3D((float)this.upUpDowns[0].Value, (float)this.upUpDowns[1].Value, (float)this.upUpDowns[2].Value);
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            Object3DConfigToken token = (Object3DConfigToken)effectToken;
            // While initializing is set, OnChanged does not push a half-loaded vector into the
            // token.
            this.initializing = true;
            this.objectComboBox.SelectedIndex = (int)token.ObjType;
            float[] eye = { token.Eye.X, token.Eye.Y, token.Eye.Z };
            float[] up = { token.Up.X, token.Up.Y, token.Up.Z };
            for (int i = 0; i < 3; ++i)
            {
                this.eyeUpDowns[i].Value = (decimal)eye[i];
                this.upUpDowns[i].Value = (decimal)up[i];
            }
            this.initializing = false;
        }
    }
}
