#region Using directives

using PaintDotNet.Effects;
using PaintDotNet;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

#endregion

namespace Veldazo.ChannelMixEffect
{
    partial class ChannelMixDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbSetA = new System.Windows.Forms.TrackBar();
            this.cbSrcA = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSetA = new System.Windows.Forms.Label();
            this.lblAddA = new System.Windows.Forms.Label();
            this.tbAddA = new System.Windows.Forms.TrackBar();
            this.lblScaleA = new System.Windows.Forms.Label();
            this.tbScaleA = new System.Windows.Forms.TrackBar();
            this.xbEnAddA = new System.Windows.Forms.CheckBox();
            this.xbEnScaleA = new System.Windows.Forms.CheckBox();
            this.xbInvA = new System.Windows.Forms.CheckBox();
            this.xbInvR = new System.Windows.Forms.CheckBox();
            this.xbEnScaleR = new System.Windows.Forms.CheckBox();
            this.xbEnAddR = new System.Windows.Forms.CheckBox();
            this.cbSrcR = new System.Windows.Forms.ComboBox();
            this.tbScaleR = new System.Windows.Forms.TrackBar();
            this.lblScaleR = new System.Windows.Forms.Label();
            this.tbAddR = new System.Windows.Forms.TrackBar();
            this.lblAddR = new System.Windows.Forms.Label();
            this.tbSetR = new System.Windows.Forms.TrackBar();
            this.lblSetR = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.xbInvG = new System.Windows.Forms.CheckBox();
            this.xbEnScaleG = new System.Windows.Forms.CheckBox();
            this.xbEnAddG = new System.Windows.Forms.CheckBox();
            this.cbSrcG = new System.Windows.Forms.ComboBox();
            this.tbScaleG = new System.Windows.Forms.TrackBar();
            this.lblScaleG = new System.Windows.Forms.Label();
            this.tbAddG = new System.Windows.Forms.TrackBar();
            this.lblAddG = new System.Windows.Forms.Label();
            this.tbSetG = new System.Windows.Forms.TrackBar();
            this.lblSetG = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.xbInvB = new System.Windows.Forms.CheckBox();
            this.xbEnScaleB = new System.Windows.Forms.CheckBox();
            this.xbEnAddB = new System.Windows.Forms.CheckBox();
            this.cbSrcB = new System.Windows.Forms.ComboBox();
            this.tbScaleB = new System.Windows.Forms.TrackBar();
            this.lblScaleB = new System.Windows.Forms.Label();
            this.tbAddB = new System.Windows.Forms.TrackBar();
            this.lblAddB = new System.Windows.Forms.Label();
            this.tbSetB = new System.Windows.Forms.TrackBar();
            this.lblSetB = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.xbEnA = new System.Windows.Forms.CheckBox();
            this.xbEnR = new System.Windows.Forms.CheckBox();
            this.xbEnG = new System.Windows.Forms.CheckBox();
            this.xbEnB = new System.Windows.Forms.CheckBox();
            this.btnReset_B_SET = new System.Windows.Forms.Button();
            this.btnReset_G_SET = new System.Windows.Forms.Button();
            this.btnReset_R_SET = new System.Windows.Forms.Button();
            this.btnReset_A_SET = new System.Windows.Forms.Button();
            this.btnReset_B_ADD = new System.Windows.Forms.Button();
            this.btnReset_G_ADD = new System.Windows.Forms.Button();
            this.btnReset_R_ADD = new System.Windows.Forms.Button();
            this.btnReset_A_ADD = new System.Windows.Forms.Button();
            this.btnReset_B_SCL = new System.Windows.Forms.Button();
            this.btnReset_G_SCL = new System.Windows.Forms.Button();
            this.btnReset_R_SCL = new System.Windows.Forms.Button();
            this.btnReset_A_SCL = new System.Windows.Forms.Button();
            this.btnResetR = new System.Windows.Forms.Button();
            this.btnResetG = new System.Windows.Forms.Button();
            this.btnResetB = new System.Windows.Forms.Button();
            this.btnResetA = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFirst = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSecond = new System.Windows.Forms.ComboBox();
            this.cbThird = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbForth = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetB)).BeginInit();
            this.SuspendLayout();
            // 
            // tbSetA
            // 
            this.tbSetA.Location = new System.Drawing.Point(221, 25);
            this.tbSetA.Maximum = 255;
            this.tbSetA.Name = "tbSetA";
            this.tbSetA.Size = new System.Drawing.Size(112, 45);
            this.tbSetA.TabIndex = 1;
            this.tbSetA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbSetA.ValueChanged += new System.EventHandler(this.SET_Change);
            // 
            // cbSrcA
            // 
            this.cbSrcA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSrcA.FormattingEnabled = true;
            this.cbSrcA.Location = new System.Drawing.Point(94, 26);
            this.cbSrcA.Name = "cbSrcA";
            this.cbSrcA.Size = new System.Drawing.Size(121, 21);
            this.cbSrcA.TabIndex = 2;
            this.cbSrcA.SelectedIndexChanged += new System.EventHandler(this.Src_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(91, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "source";
            // 
            // lblSetA
            // 
            this.lblSetA.AutoSize = true;
            this.lblSetA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetA.Location = new System.Drawing.Point(218, 7);
            this.lblSetA.Name = "lblSetA";
            this.lblSetA.Size = new System.Drawing.Size(21, 13);
            this.lblSetA.TabIndex = 0;
            this.lblSetA.Text = "set";
            // 
            // lblAddA
            // 
            this.lblAddA.AutoSize = true;
            this.lblAddA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddA.Location = new System.Drawing.Point(351, 7);
            this.lblAddA.Name = "lblAddA";
            this.lblAddA.Size = new System.Drawing.Size(25, 13);
            this.lblAddA.TabIndex = 0;
            this.lblAddA.Text = "add";
            // 
            // tbAddA
            // 
            this.tbAddA.Location = new System.Drawing.Point(366, 25);
            this.tbAddA.Maximum = 255;
            this.tbAddA.Minimum = -255;
            this.tbAddA.Name = "tbAddA";
            this.tbAddA.Size = new System.Drawing.Size(112, 45);
            this.tbAddA.TabIndex = 1;
            this.tbAddA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbAddA.ValueChanged += new System.EventHandler(this.ADD_Change);
            // 
            // lblScaleA
            // 
            this.lblScaleA.AutoSize = true;
            this.lblScaleA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleA.Location = new System.Drawing.Point(495, 7);
            this.lblScaleA.Name = "lblScaleA";
            this.lblScaleA.Size = new System.Drawing.Size(32, 13);
            this.lblScaleA.TabIndex = 0;
            this.lblScaleA.Text = "scale";
            // 
            // tbScaleA
            // 
            this.tbScaleA.Location = new System.Drawing.Point(509, 25);
            this.tbScaleA.Maximum = 100;
            this.tbScaleA.Name = "tbScaleA";
            this.tbScaleA.Size = new System.Drawing.Size(112, 45);
            this.tbScaleA.TabIndex = 1;
            this.tbScaleA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbScaleA.ValueChanged += new System.EventHandler(this.SCALE_Change);
            // 
            // xbEnAddA
            // 
            this.xbEnAddA.AutoSize = true;
            this.xbEnAddA.Location = new System.Drawing.Point(354, 29);
            this.xbEnAddA.Name = "xbEnAddA";
            this.xbEnAddA.Size = new System.Drawing.Size(15, 14);
            this.xbEnAddA.TabIndex = 3;
            this.xbEnAddA.UseVisualStyleBackColor = true;
            this.xbEnAddA.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnScaleA
            // 
            this.xbEnScaleA.AutoSize = true;
            this.xbEnScaleA.Location = new System.Drawing.Point(498, 29);
            this.xbEnScaleA.Name = "xbEnScaleA";
            this.xbEnScaleA.Size = new System.Drawing.Size(15, 14);
            this.xbEnScaleA.TabIndex = 3;
            this.xbEnScaleA.UseVisualStyleBackColor = true;
            this.xbEnScaleA.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbInvA
            // 
            this.xbInvA.AutoSize = true;
            this.xbInvA.BackColor = System.Drawing.SystemColors.ControlLight;
            this.xbInvA.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.xbInvA.FlatAppearance.BorderSize = 3;
            this.xbInvA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.xbInvA.Location = new System.Drawing.Point(643, 27);
            this.xbInvA.Name = "xbInvA";
            this.xbInvA.Size = new System.Drawing.Size(50, 17);
            this.xbInvA.TabIndex = 3;
            this.xbInvA.Text = "Invert";
            this.xbInvA.UseVisualStyleBackColor = false;
            this.xbInvA.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbInvR
            // 
            this.xbInvR.AutoSize = true;
            this.xbInvR.BackColor = System.Drawing.SystemColors.ControlLight;
            this.xbInvR.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.xbInvR.FlatAppearance.BorderSize = 3;
            this.xbInvR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.xbInvR.ForeColor = System.Drawing.Color.DarkRed;
            this.xbInvR.Location = new System.Drawing.Point(643, 77);
            this.xbInvR.Name = "xbInvR";
            this.xbInvR.Size = new System.Drawing.Size(50, 17);
            this.xbInvR.TabIndex = 13;
            this.xbInvR.Text = "Invert";
            this.xbInvR.UseVisualStyleBackColor = false;
            this.xbInvR.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnScaleR
            // 
            this.xbEnScaleR.AutoSize = true;
            this.xbEnScaleR.Location = new System.Drawing.Point(498, 79);
            this.xbEnScaleR.Name = "xbEnScaleR";
            this.xbEnScaleR.Size = new System.Drawing.Size(15, 14);
            this.xbEnScaleR.TabIndex = 15;
            this.xbEnScaleR.UseVisualStyleBackColor = true;
            this.xbEnScaleR.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnAddR
            // 
            this.xbEnAddR.AutoSize = true;
            this.xbEnAddR.Location = new System.Drawing.Point(354, 79);
            this.xbEnAddR.Name = "xbEnAddR";
            this.xbEnAddR.Size = new System.Drawing.Size(15, 14);
            this.xbEnAddR.TabIndex = 14;
            this.xbEnAddR.UseVisualStyleBackColor = true;
            this.xbEnAddR.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // cbSrcR
            // 
            this.cbSrcR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSrcR.FormattingEnabled = true;
            this.cbSrcR.Location = new System.Drawing.Point(94, 76);
            this.cbSrcR.Name = "cbSrcR";
            this.cbSrcR.Size = new System.Drawing.Size(121, 21);
            this.cbSrcR.TabIndex = 12;
            this.cbSrcR.SelectedIndexChanged += new System.EventHandler(this.Src_Changed);
            // 
            // tbScaleR
            // 
            this.tbScaleR.Location = new System.Drawing.Point(509, 75);
            this.tbScaleR.Maximum = 100;
            this.tbScaleR.Name = "tbScaleR";
            this.tbScaleR.Size = new System.Drawing.Size(112, 45);
            this.tbScaleR.TabIndex = 10;
            this.tbScaleR.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbScaleR.ValueChanged += new System.EventHandler(this.SCALE_Change);
            // 
            // lblScaleR
            // 
            this.lblScaleR.AutoSize = true;
            this.lblScaleR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleR.ForeColor = System.Drawing.Color.DarkRed;
            this.lblScaleR.Location = new System.Drawing.Point(495, 57);
            this.lblScaleR.Name = "lblScaleR";
            this.lblScaleR.Size = new System.Drawing.Size(32, 13);
            this.lblScaleR.TabIndex = 8;
            this.lblScaleR.Text = "scale";
            // 
            // tbAddR
            // 
            this.tbAddR.Location = new System.Drawing.Point(366, 75);
            this.tbAddR.Maximum = 255;
            this.tbAddR.Minimum = -255;
            this.tbAddR.Name = "tbAddR";
            this.tbAddR.Size = new System.Drawing.Size(112, 45);
            this.tbAddR.TabIndex = 11;
            this.tbAddR.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbAddR.ValueChanged += new System.EventHandler(this.ADD_Change);
            // 
            // lblAddR
            // 
            this.lblAddR.AutoSize = true;
            this.lblAddR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddR.ForeColor = System.Drawing.Color.DarkRed;
            this.lblAddR.Location = new System.Drawing.Point(351, 57);
            this.lblAddR.Name = "lblAddR";
            this.lblAddR.Size = new System.Drawing.Size(25, 13);
            this.lblAddR.TabIndex = 4;
            this.lblAddR.Text = "add";
            // 
            // tbSetR
            // 
            this.tbSetR.Location = new System.Drawing.Point(221, 75);
            this.tbSetR.Maximum = 255;
            this.tbSetR.Name = "tbSetR";
            this.tbSetR.Size = new System.Drawing.Size(112, 45);
            this.tbSetR.TabIndex = 9;
            this.tbSetR.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbSetR.ValueChanged += new System.EventHandler(this.SET_Change);
            // 
            // lblSetR
            // 
            this.lblSetR.AutoSize = true;
            this.lblSetR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetR.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSetR.Location = new System.Drawing.Point(218, 57);
            this.lblSetR.Name = "lblSetR";
            this.lblSetR.Size = new System.Drawing.Size(21, 13);
            this.lblSetR.TabIndex = 7;
            this.lblSetR.Text = "set";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(91, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "source";
            // 
            // xbInvG
            // 
            this.xbInvG.AutoSize = true;
            this.xbInvG.BackColor = System.Drawing.SystemColors.ControlLight;
            this.xbInvG.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.xbInvG.FlatAppearance.BorderSize = 3;
            this.xbInvG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.xbInvG.ForeColor = System.Drawing.Color.DarkGreen;
            this.xbInvG.Location = new System.Drawing.Point(643, 127);
            this.xbInvG.Name = "xbInvG";
            this.xbInvG.Size = new System.Drawing.Size(50, 17);
            this.xbInvG.TabIndex = 25;
            this.xbInvG.Text = "Invert";
            this.xbInvG.UseVisualStyleBackColor = false;
            this.xbInvG.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnScaleG
            // 
            this.xbEnScaleG.AutoSize = true;
            this.xbEnScaleG.Location = new System.Drawing.Point(498, 129);
            this.xbEnScaleG.Name = "xbEnScaleG";
            this.xbEnScaleG.Size = new System.Drawing.Size(15, 14);
            this.xbEnScaleG.TabIndex = 27;
            this.xbEnScaleG.UseVisualStyleBackColor = true;
            this.xbEnScaleG.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnAddG
            // 
            this.xbEnAddG.AutoSize = true;
            this.xbEnAddG.Location = new System.Drawing.Point(354, 129);
            this.xbEnAddG.Name = "xbEnAddG";
            this.xbEnAddG.Size = new System.Drawing.Size(15, 14);
            this.xbEnAddG.TabIndex = 26;
            this.xbEnAddG.UseVisualStyleBackColor = true;
            this.xbEnAddG.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // cbSrcG
            // 
            this.cbSrcG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSrcG.FormattingEnabled = true;
            this.cbSrcG.Location = new System.Drawing.Point(94, 126);
            this.cbSrcG.Name = "cbSrcG";
            this.cbSrcG.Size = new System.Drawing.Size(121, 21);
            this.cbSrcG.TabIndex = 24;
            this.cbSrcG.SelectedIndexChanged += new System.EventHandler(this.Src_Changed);
            // 
            // tbScaleG
            // 
            this.tbScaleG.Location = new System.Drawing.Point(509, 125);
            this.tbScaleG.Maximum = 100;
            this.tbScaleG.Name = "tbScaleG";
            this.tbScaleG.Size = new System.Drawing.Size(112, 45);
            this.tbScaleG.TabIndex = 22;
            this.tbScaleG.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbScaleG.ValueChanged += new System.EventHandler(this.SCALE_Change);
            // 
            // lblScaleG
            // 
            this.lblScaleG.AutoSize = true;
            this.lblScaleG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleG.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblScaleG.Location = new System.Drawing.Point(495, 107);
            this.lblScaleG.Name = "lblScaleG";
            this.lblScaleG.Size = new System.Drawing.Size(32, 13);
            this.lblScaleG.TabIndex = 20;
            this.lblScaleG.Text = "scale";
            // 
            // tbAddG
            // 
            this.tbAddG.Location = new System.Drawing.Point(366, 125);
            this.tbAddG.Maximum = 255;
            this.tbAddG.Minimum = -255;
            this.tbAddG.Name = "tbAddG";
            this.tbAddG.Size = new System.Drawing.Size(112, 45);
            this.tbAddG.TabIndex = 23;
            this.tbAddG.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbAddG.ValueChanged += new System.EventHandler(this.ADD_Change);
            // 
            // lblAddG
            // 
            this.lblAddG.AutoSize = true;
            this.lblAddG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddG.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblAddG.Location = new System.Drawing.Point(351, 107);
            this.lblAddG.Name = "lblAddG";
            this.lblAddG.Size = new System.Drawing.Size(25, 13);
            this.lblAddG.TabIndex = 16;
            this.lblAddG.Text = "add";
            // 
            // tbSetG
            // 
            this.tbSetG.Location = new System.Drawing.Point(221, 125);
            this.tbSetG.Maximum = 255;
            this.tbSetG.Name = "tbSetG";
            this.tbSetG.Size = new System.Drawing.Size(112, 45);
            this.tbSetG.TabIndex = 21;
            this.tbSetG.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbSetG.ValueChanged += new System.EventHandler(this.SET_Change);
            // 
            // lblSetG
            // 
            this.lblSetG.AutoSize = true;
            this.lblSetG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetG.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblSetG.Location = new System.Drawing.Point(218, 107);
            this.lblSetG.Name = "lblSetG";
            this.lblSetG.Size = new System.Drawing.Size(21, 13);
            this.lblSetG.TabIndex = 19;
            this.lblSetG.Text = "set";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.DarkGreen;
            this.label14.Location = new System.Drawing.Point(91, 107);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(39, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "source";
            // 
            // xbInvB
            // 
            this.xbInvB.AutoSize = true;
            this.xbInvB.BackColor = System.Drawing.SystemColors.ControlLight;
            this.xbInvB.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.xbInvB.FlatAppearance.BorderSize = 3;
            this.xbInvB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.xbInvB.ForeColor = System.Drawing.Color.DarkBlue;
            this.xbInvB.Location = new System.Drawing.Point(644, 177);
            this.xbInvB.Name = "xbInvB";
            this.xbInvB.Size = new System.Drawing.Size(50, 17);
            this.xbInvB.TabIndex = 37;
            this.xbInvB.Text = "Invert";
            this.xbInvB.UseVisualStyleBackColor = false;
            this.xbInvB.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnScaleB
            // 
            this.xbEnScaleB.AutoSize = true;
            this.xbEnScaleB.Location = new System.Drawing.Point(498, 179);
            this.xbEnScaleB.Name = "xbEnScaleB";
            this.xbEnScaleB.Size = new System.Drawing.Size(15, 14);
            this.xbEnScaleB.TabIndex = 39;
            this.xbEnScaleB.UseVisualStyleBackColor = true;
            this.xbEnScaleB.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnAddB
            // 
            this.xbEnAddB.AutoSize = true;
            this.xbEnAddB.Location = new System.Drawing.Point(354, 179);
            this.xbEnAddB.Name = "xbEnAddB";
            this.xbEnAddB.Size = new System.Drawing.Size(15, 14);
            this.xbEnAddB.TabIndex = 38;
            this.xbEnAddB.UseVisualStyleBackColor = true;
            this.xbEnAddB.CheckedChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // cbSrcB
            // 
            this.cbSrcB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSrcB.FormattingEnabled = true;
            this.cbSrcB.Location = new System.Drawing.Point(94, 176);
            this.cbSrcB.Name = "cbSrcB";
            this.cbSrcB.Size = new System.Drawing.Size(121, 21);
            this.cbSrcB.TabIndex = 36;
            this.cbSrcB.SelectedIndexChanged += new System.EventHandler(this.Src_Changed);
            // 
            // tbScaleB
            // 
            this.tbScaleB.BackColor = System.Drawing.SystemColors.Control;
            this.tbScaleB.Location = new System.Drawing.Point(509, 175);
            this.tbScaleB.Maximum = 100;
            this.tbScaleB.Name = "tbScaleB";
            this.tbScaleB.Size = new System.Drawing.Size(112, 45);
            this.tbScaleB.TabIndex = 34;
            this.tbScaleB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbScaleB.ValueChanged += new System.EventHandler(this.SCALE_Change);
            // 
            // lblScaleB
            // 
            this.lblScaleB.AutoSize = true;
            this.lblScaleB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleB.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblScaleB.Location = new System.Drawing.Point(495, 157);
            this.lblScaleB.Name = "lblScaleB";
            this.lblScaleB.Size = new System.Drawing.Size(32, 13);
            this.lblScaleB.TabIndex = 32;
            this.lblScaleB.Text = "scale";
            // 
            // tbAddB
            // 
            this.tbAddB.BackColor = System.Drawing.SystemColors.Control;
            this.tbAddB.Location = new System.Drawing.Point(366, 175);
            this.tbAddB.Maximum = 255;
            this.tbAddB.Minimum = -255;
            this.tbAddB.Name = "tbAddB";
            this.tbAddB.Size = new System.Drawing.Size(112, 45);
            this.tbAddB.TabIndex = 35;
            this.tbAddB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbAddB.ValueChanged += new System.EventHandler(this.ADD_Change);
            // 
            // lblAddB
            // 
            this.lblAddB.AutoSize = true;
            this.lblAddB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddB.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblAddB.Location = new System.Drawing.Point(351, 157);
            this.lblAddB.Name = "lblAddB";
            this.lblAddB.Size = new System.Drawing.Size(25, 13);
            this.lblAddB.TabIndex = 28;
            this.lblAddB.Text = "add";
            // 
            // tbSetB
            // 
            this.tbSetB.BackColor = System.Drawing.SystemColors.Control;
            this.tbSetB.Location = new System.Drawing.Point(221, 175);
            this.tbSetB.Maximum = 255;
            this.tbSetB.Name = "tbSetB";
            this.tbSetB.Size = new System.Drawing.Size(112, 45);
            this.tbSetB.TabIndex = 33;
            this.tbSetB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbSetB.ValueChanged += new System.EventHandler(this.SET_Change);
            // 
            // lblSetB
            // 
            this.lblSetB.AutoSize = true;
            this.lblSetB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetB.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSetB.Location = new System.Drawing.Point(218, 157);
            this.lblSetB.Name = "lblSetB";
            this.lblSetB.Size = new System.Drawing.Size(21, 13);
            this.lblSetB.TabIndex = 31;
            this.lblSetB.Text = "set";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.DarkBlue;
            this.label19.Location = new System.Drawing.Point(91, 157);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(39, 13);
            this.label19.TabIndex = 30;
            this.label19.Text = "source";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(531, 258);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(78, 37);
            this.btnOk.TabIndex = 40;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(615, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 37);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Button_Click);
            // 
            // xbEnA
            // 
            this.xbEnA.AutoSize = true;
            this.xbEnA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbEnA.Location = new System.Drawing.Point(12, 26);
            this.xbEnA.Name = "xbEnA";
            this.xbEnA.Size = new System.Drawing.Size(76, 20);
            this.xbEnA.TabIndex = 3;
            this.xbEnA.Text = "ALPHA";
            this.xbEnA.UseVisualStyleBackColor = true;
            this.xbEnA.CheckStateChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnR
            // 
            this.xbEnR.AutoSize = true;
            this.xbEnR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbEnR.ForeColor = System.Drawing.Color.DarkRed;
            this.xbEnR.Location = new System.Drawing.Point(12, 73);
            this.xbEnR.Name = "xbEnR";
            this.xbEnR.Size = new System.Drawing.Size(59, 20);
            this.xbEnR.TabIndex = 3;
            this.xbEnR.Text = "RED";
            this.xbEnR.UseVisualStyleBackColor = true;
            this.xbEnR.CheckStateChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnG
            // 
            this.xbEnG.AutoSize = true;
            this.xbEnG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbEnG.ForeColor = System.Drawing.Color.DarkGreen;
            this.xbEnG.Location = new System.Drawing.Point(12, 123);
            this.xbEnG.Name = "xbEnG";
            this.xbEnG.Size = new System.Drawing.Size(80, 20);
            this.xbEnG.TabIndex = 3;
            this.xbEnG.Text = "GREEN";
            this.xbEnG.UseVisualStyleBackColor = true;
            this.xbEnG.CheckStateChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // xbEnB
            // 
            this.xbEnB.AutoSize = true;
            this.xbEnB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbEnB.ForeColor = System.Drawing.Color.DarkBlue;
            this.xbEnB.Location = new System.Drawing.Point(12, 173);
            this.xbEnB.Name = "xbEnB";
            this.xbEnB.Size = new System.Drawing.Size(66, 20);
            this.xbEnB.TabIndex = 3;
            this.xbEnB.Text = "BLUE";
            this.xbEnB.UseVisualStyleBackColor = true;
            this.xbEnB.CheckStateChanged += new System.EventHandler(this.Enabled_Click);
            // 
            // btnReset_B_SET
            // 
            this.btnReset_B_SET.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_B_SET.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_B_SET.Location = new System.Drawing.Point(328, 175);
            this.btnReset_B_SET.Name = "btnReset_B_SET";
            this.btnReset_B_SET.Size = new System.Drawing.Size(20, 20);
            this.btnReset_B_SET.TabIndex = 41;
            this.btnReset_B_SET.UseVisualStyleBackColor = true;
            this.btnReset_B_SET.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_G_SET
            // 
            this.btnReset_G_SET.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_G_SET.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_G_SET.Location = new System.Drawing.Point(328, 125);
            this.btnReset_G_SET.Name = "btnReset_G_SET";
            this.btnReset_G_SET.Size = new System.Drawing.Size(20, 20);
            this.btnReset_G_SET.TabIndex = 41;
            this.btnReset_G_SET.UseVisualStyleBackColor = true;
            this.btnReset_G_SET.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_R_SET
            // 
            this.btnReset_R_SET.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_R_SET.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_R_SET.Location = new System.Drawing.Point(328, 75);
            this.btnReset_R_SET.Name = "btnReset_R_SET";
            this.btnReset_R_SET.Size = new System.Drawing.Size(20, 20);
            this.btnReset_R_SET.TabIndex = 41;
            this.btnReset_R_SET.UseVisualStyleBackColor = true;
            this.btnReset_R_SET.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_A_SET
            // 
            this.btnReset_A_SET.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_A_SET.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_A_SET.Location = new System.Drawing.Point(328, 25);
            this.btnReset_A_SET.Name = "btnReset_A_SET";
            this.btnReset_A_SET.Size = new System.Drawing.Size(20, 20);
            this.btnReset_A_SET.TabIndex = 41;
            this.btnReset_A_SET.UseVisualStyleBackColor = true;
            this.btnReset_A_SET.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_B_ADD
            // 
            this.btnReset_B_ADD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_B_ADD.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_B_ADD.Location = new System.Drawing.Point(472, 175);
            this.btnReset_B_ADD.Name = "btnReset_B_ADD";
            this.btnReset_B_ADD.Size = new System.Drawing.Size(20, 20);
            this.btnReset_B_ADD.TabIndex = 41;
            this.btnReset_B_ADD.UseVisualStyleBackColor = true;
            this.btnReset_B_ADD.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_G_ADD
            // 
            this.btnReset_G_ADD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_G_ADD.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_G_ADD.Location = new System.Drawing.Point(472, 125);
            this.btnReset_G_ADD.Name = "btnReset_G_ADD";
            this.btnReset_G_ADD.Size = new System.Drawing.Size(20, 20);
            this.btnReset_G_ADD.TabIndex = 41;
            this.btnReset_G_ADD.UseVisualStyleBackColor = true;
            this.btnReset_G_ADD.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_R_ADD
            // 
            this.btnReset_R_ADD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_R_ADD.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_R_ADD.Location = new System.Drawing.Point(472, 75);
            this.btnReset_R_ADD.Name = "btnReset_R_ADD";
            this.btnReset_R_ADD.Size = new System.Drawing.Size(20, 20);
            this.btnReset_R_ADD.TabIndex = 41;
            this.btnReset_R_ADD.UseVisualStyleBackColor = true;
            this.btnReset_R_ADD.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_A_ADD
            // 
            this.btnReset_A_ADD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_A_ADD.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_A_ADD.Location = new System.Drawing.Point(472, 25);
            this.btnReset_A_ADD.Name = "btnReset_A_ADD";
            this.btnReset_A_ADD.Size = new System.Drawing.Size(20, 20);
            this.btnReset_A_ADD.TabIndex = 41;
            this.btnReset_A_ADD.UseVisualStyleBackColor = true;
            this.btnReset_A_ADD.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_B_SCL
            // 
            this.btnReset_B_SCL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_B_SCL.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_B_SCL.Location = new System.Drawing.Point(617, 175);
            this.btnReset_B_SCL.Name = "btnReset_B_SCL";
            this.btnReset_B_SCL.Size = new System.Drawing.Size(20, 20);
            this.btnReset_B_SCL.TabIndex = 41;
            this.btnReset_B_SCL.UseVisualStyleBackColor = true;
            this.btnReset_B_SCL.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_G_SCL
            // 
            this.btnReset_G_SCL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_G_SCL.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_G_SCL.Location = new System.Drawing.Point(617, 125);
            this.btnReset_G_SCL.Name = "btnReset_G_SCL";
            this.btnReset_G_SCL.Size = new System.Drawing.Size(20, 20);
            this.btnReset_G_SCL.TabIndex = 41;
            this.btnReset_G_SCL.UseVisualStyleBackColor = true;
            this.btnReset_G_SCL.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_R_SCL
            // 
            this.btnReset_R_SCL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_R_SCL.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_R_SCL.Location = new System.Drawing.Point(617, 75);
            this.btnReset_R_SCL.Name = "btnReset_R_SCL";
            this.btnReset_R_SCL.Size = new System.Drawing.Size(20, 20);
            this.btnReset_R_SCL.TabIndex = 41;
            this.btnReset_R_SCL.UseVisualStyleBackColor = true;
            this.btnReset_R_SCL.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset_A_SCL
            // 
            this.btnReset_A_SCL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnReset_A_SCL.Image = global::Veldazo.Properties.Resources.RevertArrow;
            this.btnReset_A_SCL.Location = new System.Drawing.Point(617, 25);
            this.btnReset_A_SCL.Name = "btnReset_A_SCL";
            this.btnReset_A_SCL.Size = new System.Drawing.Size(20, 20);
            this.btnReset_A_SCL.TabIndex = 41;
            this.btnReset_A_SCL.UseVisualStyleBackColor = true;
            this.btnReset_A_SCL.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnResetR
            // 
            this.btnResetR.BackColor = System.Drawing.Color.DarkRed;
            this.btnResetR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnResetR.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnResetR.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnResetR.Location = new System.Drawing.Point(112, 272);
            this.btnResetR.Name = "btnResetR";
            this.btnResetR.Size = new System.Drawing.Size(73, 23);
            this.btnResetR.TabIndex = 41;
            this.btnResetR.Text = "Reset R";
            this.btnResetR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnResetR.UseVisualStyleBackColor = false;
            this.btnResetR.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnResetG
            // 
            this.btnResetG.BackColor = System.Drawing.Color.DarkGreen;
            this.btnResetG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnResetG.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnResetG.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnResetG.Location = new System.Drawing.Point(191, 272);
            this.btnResetG.Name = "btnResetG";
            this.btnResetG.Size = new System.Drawing.Size(73, 23);
            this.btnResetG.TabIndex = 41;
            this.btnResetG.Text = "Reset G";
            this.btnResetG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnResetG.UseVisualStyleBackColor = false;
            this.btnResetG.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnResetB
            // 
            this.btnResetB.BackColor = System.Drawing.Color.DarkBlue;
            this.btnResetB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnResetB.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnResetB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnResetB.Location = new System.Drawing.Point(270, 272);
            this.btnResetB.Name = "btnResetB";
            this.btnResetB.Size = new System.Drawing.Size(73, 23);
            this.btnResetB.TabIndex = 41;
            this.btnResetB.Text = "Reset B";
            this.btnResetB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnResetB.UseVisualStyleBackColor = false;
            this.btnResetB.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnResetA
            // 
            this.btnResetA.BackColor = System.Drawing.Color.Black;
            this.btnResetA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnResetA.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnResetA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnResetA.Location = new System.Drawing.Point(33, 272);
            this.btnResetA.Name = "btnResetA";
            this.btnResetA.Size = new System.Drawing.Size(73, 23);
            this.btnResetA.TabIndex = 41;
            this.btnResetA.Text = "Reset A";
            this.btnResetA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnResetA.UseVisualStyleBackColor = false;
            this.btnResetA.Click += new System.EventHandler(this.RESET_Click);
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.Control;
            this.btnReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.ForeColor = System.Drawing.Color.Black;
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.Location = new System.Drawing.Point(377, 272);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(70, 23);
            this.btnReset.TabIndex = 41;
            this.btnReset.Text = "Reset";
            this.btnReset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.RESET_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(51, 228);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IN";
            // 
            // cbFirst
            // 
            this.cbFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFirst.FormattingEnabled = true;
            this.cbFirst.Location = new System.Drawing.Point(77, 225);
            this.cbFirst.Name = "cbFirst";
            this.cbFirst.Size = new System.Drawing.Size(73, 21);
            this.cbFirst.TabIndex = 2;
            this.cbFirst.SelectedIndexChanged += new System.EventHandler(this.ChannelOrder_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(156, 228);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "->";
            this.label3.Click += new System.EventHandler(this.ShiftChannelRight_Click);
            // 
            // cbSecond
            // 
            this.cbSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecond.FormattingEnabled = true;
            this.cbSecond.Location = new System.Drawing.Point(180, 225);
            this.cbSecond.Name = "cbSecond";
            this.cbSecond.Size = new System.Drawing.Size(73, 21);
            this.cbSecond.TabIndex = 2;
            this.cbSecond.SelectedIndexChanged += new System.EventHandler(this.ChannelOrder_SelectedIndexChanged);
            // 
            // cbThird
            // 
            this.cbThird.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThird.FormattingEnabled = true;
            this.cbThird.Location = new System.Drawing.Point(283, 225);
            this.cbThird.Name = "cbThird";
            this.cbThird.Size = new System.Drawing.Size(73, 21);
            this.cbThird.TabIndex = 43;
            this.cbThird.SelectedIndexChanged += new System.EventHandler(this.ChannelOrder_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(259, 228);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 42;
            this.label4.Text = "->";
            this.label4.Click += new System.EventHandler(this.ShiftChannelRight_Click);
            // 
            // cbForth
            // 
            this.cbForth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbForth.FormattingEnabled = true;
            this.cbForth.Location = new System.Drawing.Point(387, 225);
            this.cbForth.Name = "cbForth";
            this.cbForth.Size = new System.Drawing.Size(73, 21);
            this.cbForth.TabIndex = 45;
            this.cbForth.SelectedIndexChanged += new System.EventHandler(this.ChannelOrder_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(363, 228);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 44;
            this.label5.Text = "->";
            this.label5.Click += new System.EventHandler(this.ShiftChannelRight_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(469, 228);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "OUT";
            // 
            // ChannelMixDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 307);
            this.Controls.Add(this.cbForth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbThird);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnReset_A_SCL);
            this.Controls.Add(this.btnReset_A_ADD);
            this.Controls.Add(this.btnReset_R_SCL);
            this.Controls.Add(this.btnReset_A_SET);
            this.Controls.Add(this.btnReset_R_ADD);
            this.Controls.Add(this.btnReset_G_SCL);
            this.Controls.Add(this.btnReset_R_SET);
            this.Controls.Add(this.btnReset_G_ADD);
            this.Controls.Add(this.btnReset_B_SCL);
            this.Controls.Add(this.btnReset_G_SET);
            this.Controls.Add(this.btnReset_B_ADD);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnResetB);
            this.Controls.Add(this.btnResetG);
            this.Controls.Add(this.btnResetA);
            this.Controls.Add(this.btnResetR);
            this.Controls.Add(this.btnReset_B_SET);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.xbInvB);
            this.Controls.Add(this.xbEnScaleB);
            this.Controls.Add(this.xbEnAddB);
            this.Controls.Add(this.cbSrcB);
            this.Controls.Add(this.tbScaleB);
            this.Controls.Add(this.lblScaleB);
            this.Controls.Add(this.tbAddB);
            this.Controls.Add(this.lblAddB);
            this.Controls.Add(this.tbSetB);
            this.Controls.Add(this.lblSetB);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.xbInvG);
            this.Controls.Add(this.xbEnScaleG);
            this.Controls.Add(this.xbEnAddG);
            this.Controls.Add(this.cbSrcG);
            this.Controls.Add(this.tbScaleG);
            this.Controls.Add(this.lblScaleG);
            this.Controls.Add(this.tbAddG);
            this.Controls.Add(this.lblAddG);
            this.Controls.Add(this.tbSetG);
            this.Controls.Add(this.lblSetG);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.xbInvR);
            this.Controls.Add(this.xbEnScaleR);
            this.Controls.Add(this.xbEnAddR);
            this.Controls.Add(this.cbSrcR);
            this.Controls.Add(this.tbScaleR);
            this.Controls.Add(this.lblScaleR);
            this.Controls.Add(this.tbAddR);
            this.Controls.Add(this.lblAddR);
            this.Controls.Add(this.tbSetR);
            this.Controls.Add(this.lblSetR);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.xbInvA);
            this.Controls.Add(this.xbEnScaleA);
            this.Controls.Add(this.xbEnB);
            this.Controls.Add(this.xbEnG);
            this.Controls.Add(this.xbEnR);
            this.Controls.Add(this.xbEnA);
            this.Controls.Add(this.xbEnAddA);
            this.Controls.Add(this.cbSecond);
            this.Controls.Add(this.cbFirst);
            this.Controls.Add(this.cbSrcA);
            this.Controls.Add(this.tbScaleA);
            this.Controls.Add(this.lblScaleA);
            this.Controls.Add(this.tbAddA);
            this.Controls.Add(this.lblAddA);
            this.Controls.Add(this.tbSetA);
            this.Controls.Add(this.lblSetA);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "ChannelMixDialog";
            this.Text = "ChannelMixDialog";
            this.Click += new System.EventHandler(this.RESET_Click);
            ((System.ComponentModel.ISupportInitialize)(this.tbSetA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbScaleB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSetB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TrackBar tbSetA;
        private System.Windows.Forms.ComboBox cbSrcA;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSetA;
        private System.Windows.Forms.Label lblAddA;
        private System.Windows.Forms.TrackBar tbAddA;
        private System.Windows.Forms.Label lblScaleA;
        private System.Windows.Forms.TrackBar tbScaleA;
        private System.Windows.Forms.CheckBox xbEnAddA;
        private System.Windows.Forms.CheckBox xbEnScaleA;
        private System.Windows.Forms.CheckBox xbInvA;
        private System.Windows.Forms.CheckBox xbInvR;
        private System.Windows.Forms.CheckBox xbEnScaleR;
        private System.Windows.Forms.CheckBox xbEnAddR;
        private System.Windows.Forms.ComboBox cbSrcR;
        private System.Windows.Forms.TrackBar tbScaleR;
        private System.Windows.Forms.Label lblScaleR;
        private System.Windows.Forms.TrackBar tbAddR;
        private System.Windows.Forms.Label lblAddR;
        private System.Windows.Forms.TrackBar tbSetR;
        private System.Windows.Forms.Label lblSetR;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox xbInvG;
        private System.Windows.Forms.CheckBox xbEnScaleG;
        private System.Windows.Forms.CheckBox xbEnAddG;
        private System.Windows.Forms.ComboBox cbSrcG;
        private System.Windows.Forms.TrackBar tbScaleG;
        private System.Windows.Forms.Label lblScaleG;
        private System.Windows.Forms.TrackBar tbAddG;
        private System.Windows.Forms.Label lblAddG;
        private System.Windows.Forms.TrackBar tbSetG;
        private System.Windows.Forms.Label lblSetG;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox xbInvB;
        private System.Windows.Forms.CheckBox xbEnScaleB;
        private System.Windows.Forms.CheckBox xbEnAddB;
        private System.Windows.Forms.ComboBox cbSrcB;
        private System.Windows.Forms.TrackBar tbScaleB;
        private System.Windows.Forms.Label lblScaleB;
        private System.Windows.Forms.TrackBar tbAddB;
        private System.Windows.Forms.Label lblAddB;
        private System.Windows.Forms.TrackBar tbSetB;
        private System.Windows.Forms.Label lblSetB;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox xbEnA;
        private System.Windows.Forms.CheckBox xbEnR;
        private System.Windows.Forms.CheckBox xbEnG;
        private System.Windows.Forms.CheckBox xbEnB;
        private System.Windows.Forms.Button btnReset_B_SET;
        private System.Windows.Forms.Button btnReset_G_SET;
        private System.Windows.Forms.Button btnReset_R_SET;
        private System.Windows.Forms.Button btnReset_A_SET;
        private System.Windows.Forms.Button btnReset_B_ADD;
        private System.Windows.Forms.Button btnReset_G_ADD;
        private System.Windows.Forms.Button btnReset_R_ADD;
        private System.Windows.Forms.Button btnReset_A_ADD;
        private System.Windows.Forms.Button btnReset_B_SCL;
        private System.Windows.Forms.Button btnReset_G_SCL;
        private System.Windows.Forms.Button btnReset_R_SCL;
        private System.Windows.Forms.Button btnReset_A_SCL;
        private System.Windows.Forms.Button btnResetR;
        private System.Windows.Forms.Button btnResetG;
        private System.Windows.Forms.Button btnResetB;
        private System.Windows.Forms.Button btnResetA;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFirst;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbSecond;
        private System.Windows.Forms.ComboBox cbThird;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbForth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        private static int TRACKBARMAX = 300;
    }
}
