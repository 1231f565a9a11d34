using System;
using System.Drawing;
using System.Windows.Forms;
using PaintDotNet;
using PaintDotNet.Effects;

namespace ImageShackUpload {
	public class EffectPlugin : Effect {
		public static string StaticName { get { return "Upload to..."; } }
		/// <summary>
		/// A new blank 10x10 bitmap is built on every access.
		/// </summary>
		public static Bitmap StaticIcon { get { return new Bitmap(10, 10); } }
		public static string StaticSubMenuName { get { return "Tools"; } }

		public EffectPlugin() : base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable) {}

		public override EffectConfigDialog CreateConfigDialog() {
			var dialog = new EffectForm();
			return dialog;
		}
		/// <summary>
		/// Draws nothing; the dialog only reads the source surface to upload it.
		/// </summary>
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length) {
			
		}
	}

	public class FrameConfigToken : EffectConfigToken {
		public int FrameIndex;

		public FrameConfigToken() {
			FrameIndex = 0;
		}

		public FrameConfigToken(FrameConfigToken copyMe) {
			FrameIndex = copyMe.FrameIndex;
		}

		public override object Clone() {
			return new FrameConfigToken(this);
		}
	}
	public class EffectForm : EffectConfigDialog {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOk;
		private ImageShackUpload.imgDetails imgDetails;
		private ImageShackUpload.imgProgress imgProgress;
		private ImageShackUpload.imgProperties imgProperties;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
            this.btnOk = new System.Windows.Forms.Button();
            this.imgProperties = new ImageShackUpload.imgProperties();
            this.imgProgress = new ImageShackUpload.imgProgress();
            this.imgDetails = new ImageShackUpload.imgDetails();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(128, 276);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Close";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // imgProperties
            // 
            this.imgProperties.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgProperties.Location = new System.Drawing.Point(2, 12);
            this.imgProperties.Name = "imgProperties";
            this.imgProperties.Size = new System.Drawing.Size(309, 263);
            this.imgProperties.TabIndex = 5;
            // 
            // imgProgress
            // 
            this.imgProgress.Location = new System.Drawing.Point(2, 7);
            this.imgProgress.Name = "imgProgress";
            this.imgProgress.Size = new System.Drawing.Size(309, 263);
            this.imgProgress.TabIndex = 4;
            // 
            // imgDetails
            // 
            this.imgDetails.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imgDetails.Location = new System.Drawing.Point(2, 7);
            this.imgDetails.Name = "imgDetails";
            this.imgDetails.Size = new System.Drawing.Size(309, 263);
            this.imgDetails.TabIndex = 3;
            // 
            // EffectForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(323, 311);
            this.Controls.Add(this.imgProperties);
            this.Controls.Add(this.imgProgress);
            this.Controls.Add(this.imgDetails);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EffectForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload to....";
            this.Load += new System.EventHandler(this.EffectForm_Load);
            this.Shown += new System.EventHandler(this.EffectForm_Shown);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.imgDetails, 0);
            this.Controls.SetChildIndex(this.imgProgress, 0);
            this.Controls.SetChildIndex(this.imgProperties, 0);
            this.ResumeLayout(false);

		}
		#endregion

		public EffectForm() {
			InitializeComponent();
			// Runs after InitializeComponent so the token update sees the built controls.
			FinishTokenUpdate();
		}

		protected override void InitialInitToken() {
			theEffectToken = new FrameConfigToken();
		}
		protected override void InitTokenFromDialog() {
			FrameConfigToken token = (FrameConfigToken)this.EffectToken;
		}

		private void btnOk_Click(object sender, EventArgs e) {
			this.Close();
		}
        private void EffectForm_Load(object sender, EventArgs e)
        {
            // The upload handler is attached before the site list is filled.
            imgProperties.btnUpload.Click += new EventHandler(uploadImage);
            setUiStage(0);
            String[] sites = ParseUploadSites.GetSiteNames();
            for (int i = 0; i < sites.Length; i++)
            {
                imgProperties.comboBoxSite.Items.Add(sites[i]);
            }
            if (imgProperties.comboBoxSite.Items.Count > 0)
            {
                imgProperties.comboBoxSite.SelectedIndex = 0;
            }
            else
            {
                // With no sites there is nothing to select, so the dialog fails to load.
                throw new Exception("No supported sites.");
            }
        }
        private void EffectForm_Shown(object sender, EventArgs e)
        {
            
        }
        private void setUiStage(int stage)
        {
            // Stage 0 is options, 1 progress, 2 result details; exactly one panel is visible.
            imgProperties.Visible = stage == 0;
            imgProgress.Visible = stage == 1;
            imgDetails.Visible = stage == 2;
        }
        private void uploadImage(object sender, EventArgs e)
        {

            try
            {
                setUiStage(1);
                // The size list is indexed by the size combo's selection, so both lists must keep
                // the same order.
                Size size = BasicConfig.GetResizeSizes()[imgProperties.comboBoxSize.SelectedIndex];
                // A 0x0 entry means upload at the picture's own size.
                if (size == new Size(0, 0))
                {
                    size = EffectSourceSurface.Size;
                }
                ImageUploader uploader = new ImageUploader();
                // Bitmap(Image, Size) scales the picture to the chosen size.
                uploader.Image = new Bitmap(EffectSourceSurface.CreateAliasedBitmap(), size);
                uploader.Site = imgProperties.comboBoxSite.SelectedIndex;
                // The account is sent when the box is ticked, or when the box is hidden.
                if (imgProperties.checkBoxAccount.Checked | !imgProperties.checkBoxAccount.Visible)
                {
                    uploader.Account = imgProperties.textBoxAccount.Text;
                }
                UploadedImage image = uploader.Upload();
                imgDetails.copyLink1.Code = image.Hyperlink;
                imgDetails.copyLink2.Code = image.DirectLink;
                // Site indexes match the combo order because both come from GetUploadSites.
                imgDetails.webLink1.Text = "Image hosted by " + ParseUploadSites.GetUploadSites()[uploader.Site].Name();
                imgDetails.webLink1.Url = ParseUploadSites.GetUploadSites()[uploader.Site].SiteUrl();
                setUiStage(2);
                return;
            }
            catch
            {
                MessageBox.Show(this, "Upload failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }
	}
}
