namespace ImageShackUpload
{
    partial class ConfigureSites
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ImageShackUpload.Profile profile1 = new ImageShackUpload.Profile();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.profileList = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnProfileAdd = new System.Windows.Forms.Button();
            this.profileEditPanel = new System.Windows.Forms.Panel();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.profileConfigControl = new ImageShackUpload.Controls.ProfileConfigControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.profileEditPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(505, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(424, 355);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // profileList
            // 
            this.profileList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.profileList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.profileList.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileList.FormattingEnabled = true;
            this.profileList.Location = new System.Drawing.Point(12, 51);
            this.profileList.Name = "profileList";
            this.profileList.Size = new System.Drawing.Size(167, 284);
            this.profileList.TabIndex = 2;
            this.profileList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.profileList_DrawItem);
            this.profileList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.profileList_MeasureItem);
            this.profileList.SelectedIndexChanged += new System.EventHandler(this.profileList_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Image = global::ImageShackUpload.Properties.Resources.delete;
            this.btnDelete.Location = new System.Drawing.Point(3, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(37, 35);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnProfileAdd
            // 
            this.btnProfileAdd.BackColor = System.Drawing.SystemColors.Window;
            this.btnProfileAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProfileAdd.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProfileAdd.Image = global::ImageShackUpload.Properties.Resources.add;
            this.btnProfileAdd.Location = new System.Drawing.Point(12, 9);
            this.btnProfileAdd.Name = "btnProfileAdd";
            this.btnProfileAdd.Size = new System.Drawing.Size(167, 35);
            this.btnProfileAdd.TabIndex = 3;
            this.btnProfileAdd.Text = "New Profile";
            this.btnProfileAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProfileAdd.UseVisualStyleBackColor = false;
            this.btnProfileAdd.Click += new System.EventHandler(this.btnProfileAdd_Click);
            // 
            // profileEditPanel
            // 
            this.profileEditPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.profileEditPanel.BackColor = System.Drawing.SystemColors.Window;
            this.profileEditPanel.Controls.Add(this.btnMoveDown);
            this.profileEditPanel.Controls.Add(this.btnMoveUp);
            this.profileEditPanel.Controls.Add(this.btnDelete);
            this.profileEditPanel.Controls.Add(this.profileConfigControl);
            this.profileEditPanel.Location = new System.Drawing.Point(185, 9);
            this.profileEditPanel.Name = "profileEditPanel";
            this.profileEditPanel.Size = new System.Drawing.Size(395, 326);
            this.profileEditPanel.TabIndex = 7;
            this.profileEditPanel.Visible = false;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveDown.Image = global::ImageShackUpload.Properties.Resources.arrow_down;
            this.btnMoveDown.Location = new System.Drawing.Point(3, 85);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(37, 35);
            this.btnMoveDown.TabIndex = 8;
            this.btnMoveDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveUp.Image = global::ImageShackUpload.Properties.Resources.arrow_up;
            this.btnMoveUp.Location = new System.Drawing.Point(3, 44);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(37, 35);
            this.btnMoveUp.TabIndex = 7;
            this.btnMoveUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // profileConfigControl
            // 
            this.profileConfigControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.profileConfigControl.BackColor = System.Drawing.SystemColors.Window;
            this.profileConfigControl.Location = new System.Drawing.Point(46, 3);
            this.profileConfigControl.Name = "profileConfigControl";
            this.profileConfigControl.Size = new System.Drawing.Size(346, 320);
            this.profileConfigControl.TabIndex = 4;
            this.profileConfigControl.WorkingProfile = profile1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(594, 348);
            this.panel1.TabIndex = 8;
            // 
            // ConfigureSites
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 388);
            this.Controls.Add(this.profileEditPanel);
            this.Controls.Add(this.btnProfileAdd);
            this.Controls.Add(this.profileList);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(462, 374);
            this.Name = "ConfigureSites";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Profiles";
            this.Load += new System.EventHandler(this.ConfigureSites_Load);
            this.profileEditPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ListBox profileList;
        private System.Windows.Forms.Button btnProfileAdd;
        private ImageShackUpload.Controls.ProfileConfigControl profileConfigControl;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel profileEditPanel;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Panel panel1;
    }
}
