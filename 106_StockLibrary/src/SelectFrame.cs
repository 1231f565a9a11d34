using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PaintDotNet.Effects;
using PaintDotNet;

namespace StockLibrary
{
    /// <summary>Picks a stock picture from the user's Stock folder and how it is laid over the image.</summary>
    public partial class SelectFrame : EffectConfigDialog
    {
        public SelectFrame()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>Lists every picture in the Stock folder, by file name.</summary>
        private void SelectFrame_Load(object sender, EventArgs e)
        {
            // A missing Stock folder leaves the list empty; the token is still applied below.
            string stockDir = Path.Combine(PdnInfo.UserDataPath, "Stock");
            if (Directory.Exists(stockDir))
            {
                // These are full paths in one folder, so this orders by file name, using the
                // default culture-aware string compare.
                ArrayList files = new ArrayList(Directory.GetFiles(stockDir));
                files.Sort();
                foreach (string file in files)
                {
                    StockItem item = new StockItem();
                    item.StockName = Path.GetFileName(file);
                    item.Source = file;
                    try
                    {
                        // FromFile keeps the file locked until the image is disposed; the
                        // thumbnail is a separate copy, so the file is released here.
                        using (Image image = Image.FromFile(file))
                        {
                            item.width = image.Width;
                            // 24-pixel thumbnails drawn one pixel in fit the 26-pixel item height.
                            item.TheImage = new Bitmap(image, 24, 24);
                        }
                    }
                    catch
                    {
                        // Not a picture.
                        continue;
                    }
                    comboBox1.Items.Add(item);
                }
            }
            // Runs after the list is filled, so SelectStock can find the saved name.
            InitDialogFromToken(theEffectToken);
        }

        private void SelectStock(string stockName)
        {
            for (int i = 0; i < comboBox1.Items.Count; ++i)
            {
                // Names in one folder are unique, so at most one item matches; no match leaves the
                // selection unchanged.
                if (((StockItem)comboBox1.Items[i]).StockName == stockName)
                {
                    comboBox1.SelectedIndex = i;
                }
            }
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new FrameConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            FrameConfigToken token = (FrameConfigToken)theEffectToken;
            // With nothing selected, the token keeps its earlier stock image.
            if (comboBox1.SelectedIndex != -1)
            {
                token.StockImage = ((StockItem)comboBox1.SelectedItem).StockName;
            }
            token.BlendMode = comboBox2.SelectedIndex;
            token.Opacity = trackBar1.Value;
            token.StockIsMask = checkBox1.Checked;
            token.IsMaskInvert = checkBox2.Checked;
            token.MaskChannel = comboBox3.SelectedIndex;
        }

        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            // Each control set below updates the token from all controls, so the values are read from a copy.
            FrameConfigToken token = (FrameConfigToken)effectToken.Clone();
            SelectStock(token.StockImage);
            comboBox2.SelectedIndex = token.BlendMode;
            // Opacity must lie in the bar's 0..255 range, or this assignment throws.
            trackBar1.Value = token.Opacity;
            checkBox1.Checked = token.StockIsMask;
            checkBox2.Checked = token.IsMaskInvert;
            comboBox3.SelectedIndex = token.MaskChannel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            FinishTokenUpdate();
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Each stock picture is shown as a small thumbnail beside its name.</summary>
        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the box draws with no item; nothing is drawn then.
            if (e.Index != -1)
            {
                StockItem item = (StockItem)comboBox1.Items[e.Index];
                e.DrawBackground();
                e.Graphics.DrawImage(item.TheImage, e.Bounds.Left + 1, e.Bounds.Top + 1);
                e.Graphics.DrawString(item.StockName, comboBox1.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + 30, e.Bounds.Top + 6);
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The mask settings matter only when the stock picture is the mask; the blend settings
            // only when it is not.
            checkBox2.Enabled = checkBox1.Checked;
            comboBox3.Enabled = checkBox1.Checked;
            comboBox2.Enabled = !checkBox1.Checked;
            trackBar1.Enabled = !checkBox1.Checked;
            // The token is updated after the enabling, so the mode change reaches it at once.
            FinishTokenUpdate();
        }

        private void value_Changed(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
    }
}
