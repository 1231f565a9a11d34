using System;
using System.Windows.Forms;

using PaintDotNet.Effects;
using PaintDotNet.Data;
using PaintDotNet;

namespace ErodeDilate
{
    public class ErodeDilateEffectPluginConfigDialog
        : EffectConfigDialog
    {
        private Button buttonOK;
        private RadioButton m_radioButtonErode;
        private RadioButton m_radioButtonDilate;
        private TrackBar m_trackBarIntensity;
        private Label m_labelIntensity;
        private ComboBox m_comboBoxShape;
        private GroupBox m_groupBoxOperator;
        private Label m_labelShape;
        private GroupBox m_groupBoxElement;
        private Button buttonCancel;

        public ErodeDilateEffectPluginConfigDialog()
        {
            this.InitializeComponent();
            // Without a selected item, RecomputeElement would reach its default case and throw.
            this.m_comboBoxShape.SelectedIndex = 0;
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new ErodeDilateEffectPluginConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            ErodeDilateEffectPluginConfigToken token = (ErodeDilateEffectPluginConfigToken)EffectToken;
            token.Intensity = m_trackBarIntensity.Value;
            token.IsErode = m_radioButtonErode.Checked;

            // The case numbers must follow the combo's item order: Circle, Square, Triangle,
            // Random, Weird. InitDialogFromToken and RecomputeElement depend on the same order.
            switch (m_comboBoxShape.SelectedIndex)
            {
                case 0:
                    token.ShapeStyle = ShapeStyle.CIRCLE;
                    break;
                case 1:
                    token.ShapeStyle = ShapeStyle.SQUARE;
                    break;
                case 2:
                    token.ShapeStyle = ShapeStyle.TRIANGLE;
                    break;
                case 3:
                    token.ShapeStyle = ShapeStyle.RANDOM;
                    break;
                case 4:
                    token.ShapeStyle = ShapeStyle.WEIRD;
                    break;
            }
            this.RecomputeElement(token);
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            ErodeDilateEffectPluginConfigToken token = (ErodeDilateEffectPluginConfigToken)effectToken;
            this.m_trackBarIntensity.Value = token.Intensity;
            this.m_radioButtonErode.Checked = token.IsErode;
            this.m_radioButtonDilate.Checked = !token.IsErode;

            switch (token.ShapeStyle)
            {
                case ShapeStyle.CIRCLE:
                    this.m_comboBoxShape.SelectedIndex = 0;
                    break;
                case ShapeStyle.SQUARE:
                    this.m_comboBoxShape.SelectedIndex = 1;
                    break;
                case ShapeStyle.TRIANGLE:
                    this.m_comboBoxShape.SelectedIndex = 2;
                    break;
                case ShapeStyle.RANDOM:
                    this.m_comboBoxShape.SelectedIndex = 3;
                    break;
                case ShapeStyle.WEIRD:
                    this.m_comboBoxShape.SelectedIndex = 4;
                    break;
                default:
                    throw new Exception("Unknown shape");
            }
            // The grid is rebuilt because the Random shape never reproduces a stored grid.
            RecomputeElement(token);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.m_radioButtonErode = new System.Windows.Forms.RadioButton();
            this.m_radioButtonDilate = new System.Windows.Forms.RadioButton();
            this.m_trackBarIntensity = new System.Windows.Forms.TrackBar();
            this.m_labelIntensity = new System.Windows.Forms.Label();
            this.m_comboBoxShape = new System.Windows.Forms.ComboBox();
            this.m_groupBoxOperator = new System.Windows.Forms.GroupBox();
            this.m_labelShape = new System.Windows.Forms.Label();
            this.m_groupBoxElement = new System.Windows.Forms.GroupBox();

            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarIntensity)).BeginInit();
            this.m_groupBoxOperator.SuspendLayout();
            this.m_groupBoxElement.SuspendLayout();
            this.SuspendLayout();

            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(213, 98);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(132, 98);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // m_radioButtonErode
            // 
            this.m_radioButtonErode.AutoSize = true;
            this.m_radioButtonErode.Location = new System.Drawing.Point(6, 19);
            this.m_radioButtonErode.Name = "m_radioButtonErode";
            this.m_radioButtonErode.Size = new System.Drawing.Size(53, 17);
            this.m_radioButtonErode.TabIndex = 3;
            this.m_radioButtonErode.TabStop = true;
            this.m_radioButtonErode.Text = "Erode";
            this.m_radioButtonErode.UseVisualStyleBackColor = true;
            this.m_radioButtonErode.CheckedChanged += new System.EventHandler(this.m_radioButtonErode_CheckedChanged);
            // 
            // m_radioButtonDilate
            // 
            this.m_radioButtonDilate.AutoSize = true;
            this.m_radioButtonDilate.Location = new System.Drawing.Point(6, 50);
            this.m_radioButtonDilate.Name = "m_radioButtonDilate";
            this.m_radioButtonDilate.Size = new System.Drawing.Size(52, 17);
            this.m_radioButtonDilate.TabIndex = 4;
            this.m_radioButtonDilate.TabStop = true;
            this.m_radioButtonDilate.Text = "Dilate";
            this.m_radioButtonDilate.UseVisualStyleBackColor = true;
            this.m_radioButtonDilate.CheckedChanged += new System.EventHandler(this.m_radioButtonDilate_CheckedChanged);
            // 
            // m_trackBarIntensity
            // 
            this.m_trackBarIntensity.Location = new System.Drawing.Point(58, 13);
            this.m_trackBarIntensity.Minimum = 1;
            this.m_trackBarIntensity.Name = "m_trackBarIntensity";
            this.m_trackBarIntensity.Size = new System.Drawing.Size(130, 45);
            this.m_trackBarIntensity.TabIndex = 5;
            this.m_trackBarIntensity.Value = 1;
            this.m_trackBarIntensity.ValueChanged += new System.EventHandler(this.m_trackBarIntensity_ValueChanged);
            // 
            // m_labelIntensity
            // 
            this.m_labelIntensity.AutoSize = true;
            this.m_labelIntensity.Location = new System.Drawing.Point(6, 25);
            this.m_labelIntensity.Name = "m_labelIntensity";
            this.m_labelIntensity.Size = new System.Drawing.Size(46, 13);
            this.m_labelIntensity.TabIndex = 6;
            this.m_labelIntensity.Text = "Intensity";
            // 
            // m_comboBoxShape
            // 
            this.m_comboBoxShape.FormattingEnabled = true;
            this.m_comboBoxShape.Items.AddRange(new object[] {
            "Circle",
            "Square",
            "Triangle",
            "Random",
            "Weird"});
            this.m_comboBoxShape.Location = new System.Drawing.Point(58, 51);
            this.m_comboBoxShape.Name = "m_comboBoxShape";
            this.m_comboBoxShape.Size = new System.Drawing.Size(130, 21);
            this.m_comboBoxShape.TabIndex = 7;
            this.m_comboBoxShape.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxShape_SelectedIndexChanged);
            // 
            // m_groupBoxOperator
            // 
            this.m_groupBoxOperator.Controls.Add(this.m_radioButtonErode);
            this.m_groupBoxOperator.Controls.Add(this.m_radioButtonDilate);
            this.m_groupBoxOperator.Location = new System.Drawing.Point(8, 6);
            this.m_groupBoxOperator.Name = "m_groupBoxOperator";
            this.m_groupBoxOperator.Size = new System.Drawing.Size(74, 86);
            this.m_groupBoxOperator.TabIndex = 8;
            this.m_groupBoxOperator.TabStop = false;
            this.m_groupBoxOperator.Text = "Operator";
            // 
            // m_labelShape
            // 
            this.m_labelShape.AutoSize = true;
            this.m_labelShape.Location = new System.Drawing.Point(6, 54);
            this.m_labelShape.Name = "m_labelShape";
            this.m_labelShape.Size = new System.Drawing.Size(38, 13);
            this.m_labelShape.TabIndex = 9;
            this.m_labelShape.Text = "Shape";
            // 
            // m_groupBoxElement
            // 
            this.m_groupBoxElement.Controls.Add(this.m_labelIntensity);
            this.m_groupBoxElement.Controls.Add(this.m_labelShape);
            this.m_groupBoxElement.Controls.Add(this.m_comboBoxShape);
            this.m_groupBoxElement.Controls.Add(this.m_trackBarIntensity);
            this.m_groupBoxElement.Location = new System.Drawing.Point(88, 6);
            this.m_groupBoxElement.Name = "m_groupBoxElement";
            this.m_groupBoxElement.Size = new System.Drawing.Size(200, 86);
            this.m_groupBoxElement.TabIndex = 10;
            this.m_groupBoxElement.TabStop = false;
            this.m_groupBoxElement.Text = "Structure";
            // 
            // ErodeDilateEffectPluginConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
            this.ClientSize = new System.Drawing.Size(298, 128);
            this.Controls.Add(this.m_groupBoxElement);
            this.Controls.Add(this.m_groupBoxOperator);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ErodeDilateEffectPluginConfigDialog";
            this.Text = "Erode / Dilate";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.m_groupBoxOperator, 0);
            this.Controls.SetChildIndex(this.m_groupBoxElement, 0);

            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarIntensity)).EndInit();
            this.m_groupBoxOperator.ResumeLayout(false);
            this.m_groupBoxOperator.PerformLayout();
            this.m_groupBoxElement.ResumeLayout(false);
            this.m_groupBoxElement.PerformLayout();
            this.ResumeLayout(false);
            
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Stores the current settings before the dialog closes with OK.
            this.FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_radioButtonErode_CheckedChanged(object sender, EventArgs e)
        {
            ErodeDilateEffectPluginConfigToken token = (ErodeDilateEffectPluginConfigToken)EffectToken;
            token.IsErode = true;
            this.FinishTokenUpdate();
        }

        private void m_radioButtonDilate_CheckedChanged(object sender, EventArgs e)
        {
            ErodeDilateEffectPluginConfigToken token = (ErodeDilateEffectPluginConfigToken)EffectToken;
            token.IsErode = false;
            this.FinishTokenUpdate();
        }

        private void m_trackBarIntensity_ValueChanged(object sender, EventArgs e)
        {
            ErodeDilateEffectPluginConfigToken token = (ErodeDilateEffectPluginConfigToken)EffectToken;
            token.Intensity = m_trackBarIntensity.Value;
            // The grid size depends on Intensity, so Intensity has to be stored first.
            RecomputeElement(token);
            this.FinishTokenUpdate();
        }

        private void m_comboBoxShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            ErodeDilateEffectPluginConfigToken token = (ErodeDilateEffectPluginConfigToken)EffectToken;
            RecomputeElement(token);
            this.FinishTokenUpdate();
        }

        /// <summary>
        /// Rebuilds the grid from the combo index and the token's Intensity, and sets ShapeStyle to
        /// match. The requested side is always odd, Intensity * 2 + 1, so the grid has a middle
        /// cell. With the track bar minimum of 1, Intensity 3 gives 7.
        /// </summary>
        private void RecomputeElement(ErodeDilateEffectPluginConfigToken token)
        {
            switch (m_comboBoxShape.SelectedIndex)
            {
                case 0:
                    token.StructElement = ComputeCircleElement(token.Intensity * 2 + 1);
                    token.ShapeStyle = ShapeStyle.CIRCLE;
                    break;
                case 1:
                    token.StructElement = ComputeBoxElement(token.Intensity * 2 + 1);
                    token.ShapeStyle = ShapeStyle.SQUARE;
                    break;
                case 2:
                    token.StructElement = ComputeTriangleElement(token.Intensity * 2 + 1);
                    token.ShapeStyle = ShapeStyle.TRIANGLE;
                    break;
                case 3:
                    token.StructElement = ComputeRandomElement(token.Intensity * 2 + 1);
                    token.ShapeStyle = ShapeStyle.RANDOM;
                    break;
                case 4:
                    token.StructElement = ComputeWeirdElement(token.Intensity * 2 + 1);
                    token.ShapeStyle = ShapeStyle.WEIRD;
                    break;
                default:
                    throw new Exception("Unsupported shape");
            }
        }

        /// <summary>
        /// A cell is on only when its column index is below its row index, so the diagonal and
        /// everything on one side of it stay off.
        /// </summary>
        private bool[,] ComputeTriangleElement(int size)
        {
            bool[,] array = new bool[size, size];
            for (int r = 0; r < size; r++)
                for (int c = 0; c < size; c++)
                    array[c, r] = (c < r);

            return array;
        }

        /// <summary>
        /// Each call uses a new Random, so every recompute, even on the same settings, gives a
        /// different grid with roughly 30% of cells on.
        /// </summary>
        private bool[,] ComputeRandomElement(int size)
        {
            bool[,] array = new bool[size, size];
            System.Random rand = new Random();

            for (int r = 0; r < size; r++)
                for (int c = 0; c < size; c++)
                    array[c, r] = (rand.NextDouble() > 0.7);

            return array;
        }

        private bool[,] ComputeBoxElement(int size)
        {
            bool[,] array = new bool[size, size];
            for (int r = 0; r < size; r++)
                for (int c = 0; c < size; c++)
                    array[c, r] = true;

            return array;
        }

        /// <summary>
        /// The grid returned is two cells wider than requested. For a request of 3 the grid is 5x5
        /// with center 2, and a cell is on when its squared distance from the center is below 4.
        /// </summary>
        private bool[,] ComputeCircleElement(int size)
        {
            // work the circle on a larger array
            size += 2;
            bool[,] array = new bool[size, size];

            int center = size / 2;
            for (int r = 0; r < size; r++)
                for (int c = 0; c < size; c++)
                {
                    int d = (c - center) * (c - center) + (r - center) * (r - center);

                    array[c, r] = (d < center * center);
                }

            return array;
        }

        /// <summary>
        /// The grid returned is three cells wider than requested, so its side is even. For a
        /// request of 3 the grid is 6x6 with center 3, and only cells with squared distance above 9
        /// are on, which are the corners outside the circle.
        /// </summary>
        private bool[,] ComputeWeirdElement(int size)
        {
            // work on a large array
            size += 3;
            bool[,] array = new bool[size, size];

            int center = size / 2;
            for (int r = 0; r < size; r++)
                for (int c = 0; c < size; c++)
                {
                    int d = (c - center) * (c - center) + (r - center) * (r - center);

                    array[c, r] = (d > center * center);
                }

            return array;
        }
    }
}
