/*
 * Stamps a watermark onto the image as a Paint.NET effect. The dialog lists every file in a
 * Watermarks folder under the user data path, and choosing one parses it as XML and draws its
 * "text" and "image" components onto a transparent bitmap the size of the source surface. That
 * bitmap becomes the Overlay surface, and each FinishTokenUpdate call pushes it into the
 * FrameConfigToken through InitTokenFromDialog. Render then blends the overlay over each source
 * pixel in the regions of interest, or copies the source when no overlay is set. The dialog's Load
 * handler must run before any selection, because Overlay and the file list are created there.
 */
using System;
using PaintDotNet;
using PaintDotNet.Effects;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace Paint.NET_Effect1
{
    public class EffectPlugin
        : Effect
    {
        public static string StaticName
        {
            get
            {
                return "PDNWatermark";
            }
        }

        public static Bitmap StaticIcon
        {
            get
            {
                // The menu icon is a blank 10x10 bitmap.
                return new Bitmap(10, 10);
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return "Tools";
            }
        }

        /// <summary>
        /// EffectFlags.Configurable makes the host open the dialog from CreateConfigDialog before
        /// rendering.
        /// </summary>
        public EffectPlugin()
            : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            return new EffectForm();
        }

        /// <summary>
        /// Handles rois[startIndex] through rois[startIndex + length - 1], so the host can split
        /// the work into slices; every pixel in those rectangles is written from the source.
        /// </summary>
        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            FrameConfigToken token = (FrameConfigToken)parameters;
            // A normal blend draws the overlay pixel over the source pixel by its alpha, so fully
            // transparent overlay pixels leave the source unchanged.
            UserBlendOps.NormalBlendOp blendOp = new PaintDotNet.UserBlendOps.NormalBlendOp();
            for (int rectIndex = startIndex; rectIndex < startIndex + length; ++rectIndex)
            {
                Rectangle r = rois[rectIndex];

                for (int y = r.Top; y < r.Bottom; ++y)
                {
                    for (int x = r.Left; x < r.Right; ++x)
                    {
                        if (token.Overlay != null)
                        {
                            // The overlay is indexed with the same x and y as the source, which
                            // works because the dialog always builds Overlay at the source
                            // surface's size.
                            dstArgs.Surface[x, y] = blendOp.Apply(srcArgs.Surface[x, y], token.Overlay[x, y]);
                        }
                        else
                        {
                            dstArgs.Surface[x, y] = srcArgs.Surface[x, y];
                        }
                    }
                }
            }
        }
    }

    public class EffectForm
        : EffectConfigDialog
    {
        #region Windows Forms Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox comboBoxWatermark;
        private string wmDir;
        private DirectoryInfo wmDirInfo;
        /// <summary>
        /// A snapshot of the folder taken on load: both the combo list and the later lookup by name
        /// use it, so files added while the dialog is open are not seen.
        /// </summary>
        private FileInfo[] wmDirFiles;

        /// <summary>
        /// Replaced with a new Surface on each selection rather than edited in place.
        /// </summary>
        public Surface Overlay;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.comboBoxWatermark = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(67, 42);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(148, 42);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // comboBoxWatermark
            // 
            this.comboBoxWatermark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxWatermark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWatermark.FormattingEnabled = true;
            this.comboBoxWatermark.Location = new System.Drawing.Point(12, 12);
            this.comboBoxWatermark.Name = "comboBoxWatermark";
            this.comboBoxWatermark.Size = new System.Drawing.Size(271, 21);
            this.comboBoxWatermark.TabIndex = 4;
            this.comboBoxWatermark.SelectedIndexChanged += new System.EventHandler(this.comboBoxWatermark_SelectedIndexChanged);
            // 
            // EffectForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(295, 74);
            this.Controls.Add(this.comboBoxWatermark);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EffectForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDNWatermark";
            this.Load += new System.EventHandler(this.EffectForm_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.comboBoxWatermark, 0);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        public EffectForm()
        {
            InitializeComponent();
        }

        private void EffectForm_Load(object sender, EventArgs e)
        {
            // Starts with a blank, transparent overlay so the preview shows the image unchanged
            // until a watermark is chosen.
            this.Overlay = new Surface(this.EffectSourceSurface.Size);
            FinishTokenUpdate();

            // The folder is created when missing, so GetFiles below has a directory to read and
            // returns an empty list for a new user.
            this.wmDir = Path.Combine(PdnInfo.UserDataPath, "Watermarks");
            if (!Directory.Exists(this.wmDir))
                Directory.CreateDirectory(this.wmDir);
            this.wmDirInfo = new DirectoryInfo(this.wmDir);
            // Files are listed whatever their extension; one that is not valid XML fails in Load,
            // and its exception is swallowed, leaving a blank overlay.
            this.wmDirFiles = this.wmDirInfo.GetFiles();

            this.comboBoxWatermark.Items.Add("Please select...");
            // Setting the index raises SelectedIndexChanged right away; the handler sees the
            // placeholder and just resets to a blank overlay.
            this.comboBoxWatermark.SelectedIndex = 0;
            for (int i = 0; i < this.wmDirFiles.Length; i++)
                this.comboBoxWatermark.Items.Add(wmDirFiles[i].Name);
        }

        /// <summary>
        /// Matches child names case-insensitively. The loop does not stop at the first hit, so if
        /// two children share a name the last one wins; returns null when none match.
        /// </summary>
        private XmlNode findChild(XmlNode parent, string name)
        {
            name = name.ToLower();
            XmlNode node = null;
            for (int i = 0; i < parent.ChildNodes.Count; i++)
            {
                if (parent.ChildNodes[i].Name.ToLower() == name) node = parent.ChildNodes[i];
            }
            return node;
        }

        /// <summary>
        /// Returns the child's inner text, or oldValue unchanged when the child is absent.
        /// </summary>
        private string SetValueIfChildExists(XmlNode parentNode, string oldValue, string childName)
        {
            string value = oldValue;
            XmlNode child = findChild(parentNode, childName);
            if (child != null) value = child.InnerText;
            return value;
        }

        /// <summary>
        /// Round-trips through the string overload; text that is not an integer makes int.Parse
        /// throw, and the per-component catch then skips that component.
        /// </summary>
        private int SetValueIfChildExists(XmlNode parentNode, int oldValue, string childName)
        {
            return int.Parse(SetValueIfChildExists(parentNode, oldValue.ToString(), childName));
        }

        /// <summary>
        /// Position defaults to (0,0) and size to the image's own size. A value of -1 means "not
        /// given", so an explicit -1 in the XML acts the same as leaving the element out.
        /// </summary>
        private void DrawImage(Image image, Graphics overlayCanvasG, XmlNode currentNode)
        {
            Point pos = new Point(0, 0);
            Size size = image.Size;
            //position
            int left = SetValueIfChildExists(currentNode, -1, "left");
            int top = SetValueIfChildExists(currentNode, -1, "top");
            int right = SetValueIfChildExists(currentNode, -1, "right");
            int bottom = SetValueIfChildExists(currentNode, -1, "bottom");
            //size
            int width = SetValueIfChildExists(currentNode, -1, "width");
            int height = SetValueIfChildExists(currentNode, -1, "height");
            // Only the presence of a "percent" element counts, not its content; every given value
            // then becomes a percentage of the surface. With an 800x600 surface, width 25 becomes
            // 200 and right 5 becomes 40.
            if (findChild(currentNode, "percent") != null)
            {
                double perW = (double)this.EffectSourceSurface.Width / 100.0;
                double perH = (double)this.EffectSourceSurface.Height / 100.0;
                if (width != -1) width = (int)((double)width * perW);
                if (height != -1) height = (int)((double)height * perH);
                if (left != -1) left = (int)((double)left * perW);
                if (top != -1) top = (int)((double)top * perH);
                if (right != -1) right = (int)((double)right * perW);
                if (bottom != -1) bottom = (int)((double)bottom * perH);
            }
            if (width != -1) size.Width = width;
            if (height != -1) size.Height = height;
            if (left != -1) pos.X = left;
            if (top != -1) pos.Y = top;
            // Right and bottom are applied after left and top, so they override them, and they use
            // the already scaled size: in the example above, X = 800 - 200 - 40 = 560.
            if (right != -1) pos.X = this.EffectSourceSurface.Width - size.Width - right;
            if (bottom != -1) pos.Y = this.EffectSourceSurface.Height - size.Height - bottom;
            //draw
            overlayCanvasG.DrawImage(image, new Rectangle(pos, size));
        }

        private void comboBoxWatermark_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selection = (string)comboBoxWatermark.SelectedItem;
            // The placeholder entry clears the watermark instead of loading a file.
            if (selection == "Please select...")
            {
                this.Overlay = new Surface(this.EffectSourceSurface.Size);
                FinishTokenUpdate();
                return;
            }

            FileInfo xmlFile = null;
            for (int i = 0; i < this.wmDirFiles.Length; i++)
            {
                if (selection == this.wmDirFiles[i].Name) xmlFile = this.wmDirFiles[i];
            }

            // If no file matches, the current overlay stays as it is.
            if (xmlFile == null) return;

            // A new Bitmap is 32-bit ARGB and starts fully transparent, so only the drawn
            // components cover the image.
            Bitmap overlayCanvas = new Bitmap(this.EffectSourceSurface.Width, this.EffectSourceSurface.Height);
            Graphics overlayCanvasG = Graphics.FromImage(overlayCanvas);

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the loader does not fetch external resources named in the
                // document.
                doc.XmlResolver = null;
                doc.Load(xmlFile.FullName);
                // The root element must be named "components" in any case; if it is missing, the
                // null reference is caught below and the overlay ends up blank.
                XmlNode components = findChild(doc, "components");
                for (int i = 0; i < components.ChildNodes.Count; i++)
                {
                    // The inner catch skips one failing component while the others are still
                    // drawn.
                    try
                    {
                        XmlNode currentNode = components.ChildNodes[i];
                        switch (components.ChildNodes[i].Name.ToLower())
                        {
                            case "text":
                                string text = findChild(components.ChildNodes[i], "value").InnerText;
                                // Placeholders are replaced with the current user's login name and
                                // the current year.
                                text = text.Replace("{UserName}", Environment.UserName);
                                text = text.Replace("{DateYear}", DateTime.Now.Year.ToString());
                                // Text defaults to size 11, font "MS Sans Serif", and opaque
                                // white.
                                int fontSize = SetValueIfChildExists(currentNode, 11, "fontsize");
                                string fontName = SetValueIfChildExists(currentNode, "MS Sans Serif", "font");
                                int textAlpha = SetValueIfChildExists(currentNode, 255, "alpha");
                                int textRed = SetValueIfChildExists(currentNode, 255, "red");
                                int textGreen = SetValueIfChildExists(currentNode, 255, "green");
                                int textBlue = SetValueIfChildExists(currentNode, 255, "blue");
                                Font textFont = new Font(fontName, fontSize);
                                SizeF textSize = overlayCanvasG.MeasureString(text, textFont);
                                // The text is first drawn to its own bitmap sized by
                                // MeasureString, truncated to whole pixels, so DrawImage can scale
                                // and place it like any image.
                                Bitmap textImage = new Bitmap((int)textSize.Width, (int)textSize.Height);
                                Graphics textImageG = Graphics.FromImage(textImage);
                                textImageG.DrawString(text, textFont, new SolidBrush(Color.FromArgb(textAlpha, textRed, textGreen, textBlue)), new Point(0, 0));
                                DrawImage(textImage, overlayCanvasG, currentNode);
                                break;
                            case "image":
                                string data = findChild(components.ChildNodes[i], "value").InnerText;
                                // The "value" element holds the image file's bytes as Base64.
                                byte[] bytes = Convert.FromBase64String(data);
                                MemoryStream ms = new MemoryStream(bytes);
                                Image image = Image.FromStream(ms);
                                DrawImage(image, overlayCanvasG, currentNode);
                                // The stream is closed only after drawing, because an Image loaded
                                // with FromStream needs its stream open while it is used.
                                ms.Close();
                                break;
                            default:
                                break;
                        }
                    }
                    catch { }
                }
            }
            catch { }

            // Runs even after a failure, so a bad file produces a partly drawn or blank overlay
            // rather than an error.
            this.Overlay = Surface.CopyFromBitmap(overlayCanvas);
            FinishTokenUpdate();
        }

        protected override void InitialInitToken()
        {
            // The token's Overlay is not set here, so Render copies the source until the dialog
            // supplies one.
            theEffectToken = new FrameConfigToken();
        }

        protected override void InitTokenFromDialog()
        {
            FrameConfigToken token = (FrameConfigToken)theEffectToken;
            // The token gets the same Surface reference that the dialog holds, not a copy.
            token.Overlay = this.Overlay;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The token is updated again before closing, so the final render uses the overlay last
            // chosen.
            FinishTokenUpdate();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel's DialogResult is already Cancel through its designer property, so closing
            // is all that is needed here.
            this.Close();
        }
    }
}
