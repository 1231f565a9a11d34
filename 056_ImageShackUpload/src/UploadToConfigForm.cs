/*
 * Runs a step-by-step upload dialog in which one UploadStage at a time drives a shared UploadUI
 * control. On load the form turns old per-site account text files into profiles, opens a
 * SiteSelection stage and starts a 30 ms timer. Stages talk to the form through events. Link,
 * error and stage-switch requests update the UI at once. Progress reports are instead queued as
 * "progress:N" strings in a static list that the timer drains. Closing the form stops the timer
 * and closes the current stage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PaintDotNet;
using PaintDotNet.Effects;
using ImageShackUpload.UploadStages;
using System.Windows.Forms;
using System.Collections;
using SBCommon;
using ImageShackUpload.Properties;





namespace ImageShackUpload
{
    public class UploadToConfigForm : GlassForm
    {
        public const bool FullGlass = false;

        

        private Button btnEditProfiles;
        private ImageShackUpload.Controls.UploadUI uploadUI;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // On the UI thread, never from a finalizer: X11 drawables can't be destroyed there.
            // The timer is made only when the form loads; uploadUI goes with the form's controls.
            if (disposing && (timer != null))
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadToConfigForm));
            this.btnEditProfiles = new System.Windows.Forms.Button();
            this.uploadUI = new ImageShackUpload.Controls.UploadUI();
            this.SuspendLayout();
            // 
            // btnEditProfiles
            // 
            this.btnEditProfiles.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditProfiles.Location = new System.Drawing.Point(12, 9);
            this.btnEditProfiles.Name = "btnEditProfiles";
            this.btnEditProfiles.Size = new System.Drawing.Size(124, 23);
            this.btnEditProfiles.TabIndex = 8;
            this.btnEditProfiles.Text = "Edit Profiles...";
            this.btnEditProfiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditProfiles.UseCompatibleTextRendering = true;
            this.btnEditProfiles.UseVisualStyleBackColor = true;
            this.btnEditProfiles.Click += new System.EventHandler(this.btnEditProfiles_Click);
            // 
            // uploadUI
            // 
            this.uploadUI.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uploadUI.BackgroundImage")));
            this.uploadUI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.uploadUI.Error = "label1";
            this.uploadUI.ErrorTooltip = null;
            this.uploadUI.Instruction = "label1";
            this.uploadUI.Location = new System.Drawing.Point(12, 38);
            this.uploadUI.Name = "uploadUI";
            this.uploadUI.Progress = 0;
            this.uploadUI.Size = new System.Drawing.Size(506, 366);
            this.uploadUI.TabIndex = 10;
            // 
            // UploadToConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(530, 416);
            this.Controls.Add(this.btnEditProfiles);
            this.Controls.Add(this.uploadUI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UploadToConfigForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload to....";
            this.TransparencyKey = System.Drawing.Color.Black;
            this.Load += new System.EventHandler(this.EffectForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EffectForm_FormClosing);
            this.Controls.SetChildIndex(this.uploadUI, 0);
            this.Controls.SetChildIndex(this.btnEditProfiles, 0);
            this.ResumeLayout(false);

        }

        public UploadToConfigForm() : base(new GlassEdges(12,12,38,12))
        {
            InitializeComponent();
            FinishTokenUpdate();
        }

      

        private void EffectForm_Load(object sender, EventArgs e)
        {
          uploadUI.CommandLinkClicked += new ImageShackUpload.Controls.CommandLinkListEventHandler(uploadUI_CommandLinkClicked);
          // The queue must exist before SwitchStage, because the new stage's StageLoad can already
          // raise ProgressChanged, whose handler adds to this list. It is static, so every
          // instance of the form shares it, and each load replaces it with a new empty list.
          CrossThreadQueue = new List<string>();
          TryUpdateOldAccounts();

            SwitchStage(new SiteSelection());
            this.Opacity = 1; 
            ShowIcon = true;
            Icon = System.Drawing.Icon.FromHandle(Resources.arrow_right.GetHicon());

            this.timer = new Timer();
            this.timer.Interval=30;
            this.timer.Tick += new EventHandler(timer_Tick);
            this.timer.Start();
        }

        /// <summary>
        /// Runs once per machine: it returns early if the old data folder is missing or holds the
        /// UPGRADED marker. Each file's text is split on '|' and read by position. A file too short
        /// for its case throws IndexOutOfRange, which the empty catch swallows, so that file is
        /// skipped.
        /// </summary>
        private void TryUpdateOldAccounts()
        {
            if (!Directory.Exists(StoreOldData.GetAdPath())) { return; }
            if (File.Exists(Path.Combine(StoreOldData.GetAdPath(), "UPGRADED"))) {return;}
            FileInfo[] files = new DirectoryInfo(StoreOldData.GetAdPath()).GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
              FileInfo file = files[i];
              try{
              string contents = File.ReadAllText(file.FullName);
              string[] settings = contents.Split('|');
              Profile profile = new Profile();
              // The profile name is the file name without ".txt". A name outside the four cases is
              // still saved, with only its name set.
              profile.Name = file.Name.Replace(".txt", "");
              switch(file.Name.ToLower())
              {
                case "imageshack.txt":
                  profile.Method = new UploadSites.ImageShack().Name;
                  profile.AccountSettings.Add(new AccountSettingObj("Reg code", settings[0]));
                break;
                case "tinypic.txt":
                  profile.Method = new UploadSites.TinyPic().Name;
                  profile.AccountSettings.Add(new AccountSettingObj("Username", settings[0]));
                  profile.AccountSettings.Add(new AccountSettingObj("Password", settings[1]));
                break;
                case "ftp.txt":
                  profile.Method = new UploadSites.FTP().Name;
                  profile.AccountSettings.Add(new AccountSettingObj("Server", settings[0]));
                  profile.AccountSettings.Add(new AccountSettingObj("Username", settings[1]));
                  profile.AccountSettings.Add(new AccountSettingObj("Password", settings[2]));
                  profile.AccountSettings.Add(new AccountSettingObj("Server path", settings[3]));
                  profile.AccountSettings.Add(new AccountSettingObj("Upload dir uri", settings[4]));
                break;
                case "photobucket.txt":
                  profile.Method = new UploadSites.Photobucket().Name;
                  profile.AccountSettings.Add(new AccountSettingObj("Reg code", settings[0]));
                break;
              }
              
              
              // The slot is 100 plus the file's index in the listing; for example the third file
              // (i = 2) is saved as 102.
              profile.Save(100 + i);
              
              // The marker is written after each file that converts, so a single success makes
              // every later run skip the whole folder.
              File.WriteAllText(Path.Combine(StoreOldData.GetAdPath(), "UPGRADED"), "UPGRADED");
              }
              catch { }
              
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Takes a snapshot of the queue and empties it, so each message is handled on one
                // tick only.
                List<string> CrossThreadQueueTemp = new List<string>();
                CrossThreadQueueTemp.AddRange(CrossThreadQueue);
                CrossThreadQueue.Clear();
                if (CrossThreadQueueTemp.Count == 0) { return; } //Don't do anything.

                for (int i = 0; i < CrossThreadQueueTemp.Count; i++)
                {
                    // Each entry is split at its first colon, so "progress:45" gives type
                    // "progress" and content "45". An entry with no colon makes Substring throw.
                    // The catch below then drops the rest of that snapshot.
                    int colonIndex = CrossThreadQueueTemp[i].IndexOf(':');
                    string type = CrossThreadQueueTemp[i].Substring(0, colonIndex);
                    string content = CrossThreadQueueTemp[i].Substring(colonIndex + 1);

                    switch (type)
                    {
                        case "progress":
                            // Progress is applied only while the current stage shows it. Other
                            // message types are ignored.
                            if (SelectedStage.ShowProgress)
                            {
                                uploadUI.Progress = int.Parse(content);
                            }
                            break;
                    }

                }
            }
            catch
            {

            }
        }

        private void uploadUI_CommandLinkClicked(object sender, ImageShackUpload.Controls.CommandLinkListEventArgs e)
        {
            SelectedStage.CommandLinkClicked(e.ButtonText);
        }



        



        private static List<string> CrossThreadQueue;
        private Timer timer;

        /// <summary>
        /// Null until the first SwitchStage in Load. Methods that use SelectedStage assume the form
        /// has loaded.
        /// </summary>
        private UploadStage selectedStage;

        public UploadStage SelectedStage
        {
            get { return selectedStage; }
        }

        private void SwitchStage(UploadStage newStage)
        {
            // Passes an empty table, so stages reached through this overload never get null
            // SwitchArguments.
            SwitchStage(newStage, new Hashtable());
        }

        private void SwitchStage(UploadStage newStage, Hashtable arguments)
        {

            // The outgoing stage is closed before anything else changes. It is skipped on the
            // first switch, when no stage exists yet.
            if (SelectedStage != null) { SelectedStage.Closing(); }
            uploadUI.ShowControls(false);
            selectedStage = newStage;
            uploadUI.ClearLinks();
            uploadUI.Instruction = newStage.Instruction;
            uploadUI.Progress = (selectedStage.ShowProgress ? -1 : -2);
            uploadUI.Error = "";
            uploadUI.ErrorTooltip = "";
            // Handlers are attached to every new stage and never detached; UploadStage.Stages gives
            // new stage objects on each use, so each stage shown has one set.
            newStage.RequestedAddLink += new RequestedAddLinkEventHandler(SelectedStage_RequestedAddLink);
            newStage.RequestedClearLinks += new EventHandler(SelectedStage_RequestedClearLinks);
            newStage.RequestedSwitchStage += new ReqestedSwitchStageEventHandler(SelectedStage_RequestedSwitchStage);
            newStage.ProgressChanged += new UploadProgressEventHandler(newStage_ProgressChanged);
            newStage.RequestedShowError += new RequestedShowErrorEventHandler(newStage_RequestedShowError);
            newStage.EffectSourceSurface = this.EffectSourceSurface;
            newStage.SwitchArguments = arguments;

            // StageLoad runs last, after the handlers and arguments are set, so it can add links,
            // show errors or request another switch at once. A nested switch still ends with this
            // call's ShowControls(true).
            newStage.StageLoad();
            uploadUI.ShowControls(true);

       

        }

        void newStage_RequestedShowError(object sender, RequestedShowErrorEventArgs e)
        {
            uploadUI.Error = e.ErrorText;
            uploadUI.ErrorTooltip = e.ErrorToolTip;
        }

        void newStage_ProgressChanged(object sender, UploadProgressEventArgs e)
        {
            // Unlike the other handlers, this one does not touch uploadUI. The value is queued and
            // later applied by timer_Tick on the UI thread, where a WinForms timer ticks.
            CrossThreadQueue.Add("progress:" + e.Progress.ToString());
        }

        void SelectedStage_RequestedClearLinks(object sender, EventArgs e)
        {
            uploadUI.ClearLinks();
        }

        void SelectedStage_RequestedAddLink(object sender, RequestedAddLinkEventArgs e)
        {
            uploadUI.AddLink(e.Text);
        }
        void SelectedStage_RequestedSwitchStage(object sender, RequestedSwitchStageEventArgs e)
        {
            // Takes the first stage whose Name matches. If no name matches, a
            // NullReferenceException is thrown to the stage that raised the event.
            for (int i = 0; i < UploadStage.Stages.Count; i++)
            {
                if (UploadStage.Stages[i].Name == e.StageName)
                {
                    SwitchStage(UploadStage.Stages[i], e.SwitchArguments);
                    return;
                }
            }

            throw new NullReferenceException();
        }

        private void EffectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so no tick runs while the stage closes.
            timer.Stop();
            SelectedStage.Closing();
            GC.Collect();
        }




        private void btnEditProfiles_Click(object sender, EventArgs e)
        {
            ConfigureSites cs = new ConfigureSites();
            // The profiles dialog does not change the current stage. Only when SiteSelection is
            // showing and the dialog returns OK is a new SiteSelection loaded in its place.
            if (cs.ShowDialog() == DialogResult.OK && selectedStage.Name == "SiteSelection")
            {
                SwitchStage(new SiteSelection());
            }
        }
    }
}
