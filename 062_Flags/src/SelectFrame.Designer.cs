using System;
using System.Drawing;
using System.Windows.Forms;

namespace Flags
{
    partial class SelectFrame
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.button1.Location = new System.Drawing.Point(63, 58);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.button2.Location = new System.Drawing.Point(144, 58);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(263, 21);
            this.comboBox1.TabIndex = 4;
            this.comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox1_DrawItem);
            this.comboBox1.Resize += new System.EventHandler(this.comboBox1_Resize);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 36);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(122, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Flags hosted by TinyPic.";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // SelectFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 90);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SelectFrame";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Render Flag";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SelectFrame_Load);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.linkLabel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;

        /// <summary>New Flag/// </summary>
		private Bitmap newflag = new Bitmap(10, 10);        
        /// <summary>
        /// Initializes a new instance of the SelectFrame class.
        /// </summary>
        public SelectFrame()
            : base()
        {
            this.InitializeComponent();
        }


		/// <summary>Fills the country list/// </summary>
        /// <param name="sender">Send</param>
        /// <param name="e">Event Args</param>
        private void SelectFrame_Load(object sender, EventArgs e)
		{
			comboBox1.Items.Add(new Country("Abkhazia", "http://i35.tinypic.com/rvy3af.jpg"));
			comboBox1.Items.Add(new Country("Afghanistan", "http://i35.tinypic.com/2rfggfb.png"));
			comboBox1.Items.Add(new Country("Akrotiri and Dhekelia", "http://i38.tinypic.com/2iacwhs.png"));
			comboBox1.Items.Add(new Country("Aland", "http://i36.tinypic.com/f0al4g.png"));
			comboBox1.Items.Add(new Country("Albania", "http://i35.tinypic.com/2qdn0ux.jpg"));
			comboBox1.Items.Add(new Country("Algeria", "http://i37.tinypic.com/3536r9u.png"));
			comboBox1.Items.Add(new Country("American Samoa", "http://i35.tinypic.com/2vn1i11.png"));
			comboBox1.Items.Add(new Country("Andorra", "http://i38.tinypic.com/108cv88.png"));
			comboBox1.Items.Add(new Country("Angola", "http://i33.tinypic.com/2h64v2d.png"));
			comboBox1.Items.Add(new Country("Anguilla", "http://i34.tinypic.com/2cegccg.png"));
			comboBox1.Items.Add(new Country("Antigua and Barbuda", "http://i33.tinypic.com/2v2tt9h.png"));
			comboBox1.Items.Add(new Country("Argentina", "http://i34.tinypic.com/20kynwo.png"));
			comboBox1.Items.Add(new Country("Aruba", "http://i33.tinypic.com/20ptqja.png"));
			comboBox1.Items.Add(new Country("Armenia", "http://i38.tinypic.com/28bwcjn.png"));
			comboBox1.Items.Add(new Country("Ashmore and Cartier Islands", "http://i36.tinypic.com/2vmwnph.png"));
			comboBox1.Items.Add(new Country("Austrailia", "http://i36.tinypic.com/2vmwnph.png"));
			comboBox1.Items.Add(new Country("Austria", "http://i35.tinypic.com/p4pds.png"));
			comboBox1.Items.Add(new Country("Azerbeijan", "http://i35.tinypic.com/10seqfl.png"));
			comboBox1.Items.Add(new Country("Bahamas", "http://i38.tinypic.com/2wmkj6x.png"));
			comboBox1.Items.Add(new Country("Bahrain", "http://i33.tinypic.com/2q0osux.png"));
			comboBox1.Items.Add(new Country("Bangladesh", "http://i36.tinypic.com/vii3pe.png"));
			comboBox1.Items.Add(new Country("Barbados", "http://i36.tinypic.com/2e681ee.png"));
			comboBox1.Items.Add(new Country("Belarus", "http://i37.tinypic.com/2n877d3.png"));
			comboBox1.Items.Add(new Country("Balize", "http://i36.tinypic.com/t7xu8p.png"));
			comboBox1.Items.Add(new Country("Benin", "http://i35.tinypic.com/szcwme.png"));
			comboBox1.Items.Add(new Country("Bermuda", "http://i34.tinypic.com/2cdtn4y.png"));
			comboBox1.Items.Add(new Country("Bhutan", "http://i38.tinypic.com/dy3w3.png"));
			comboBox1.Items.Add(new Country("Bolivia", "http://i37.tinypic.com/dljqbp.png"));
			comboBox1.Items.Add(new Country("Bosnia and Herzgovina", "http://i37.tinypic.com/25qsmqb.png"));
			comboBox1.Items.Add(new Country("Botswana", "http://i35.tinypic.com/21b2jxu.png"));
			comboBox1.Items.Add(new Country("Brazil", "http://i36.tinypic.com/xp3pmv.png"));
			comboBox1.Items.Add(new Country("British Virgin Islands", "http://i36.tinypic.com/2cpw6ja.png"));
			comboBox1.Items.Add(new Country("Brunei", "http://i38.tinypic.com/33dz9sy.png"));
			comboBox1.Items.Add(new Country("Bulgaria", "http://i33.tinypic.com/sq2s1i.png"));
			comboBox1.Items.Add(new Country("Burkina Faso", "http://i35.tinypic.com/4h9i0l.png"));
			comboBox1.Items.Add(new Country("Burundi", "http://i37.tinypic.com/2wd0ztw.png"));
			comboBox1.Items.Add(new Country("Cambodia", "http://i38.tinypic.com/2wejv2e.png"));
			comboBox1.Items.Add(new Country("Cameroon", "http://i36.tinypic.com/2znxz44.png"));
			comboBox1.Items.Add(new Country("Canada", "http://i34.tinypic.com/2jb2nb7.png"));
			comboBox1.Items.Add(new Country("Canary Islands", "http://i36.tinypic.com/a476g1.png"));
			comboBox1.Items.Add(new Country("Cape Verde", "http://i37.tinypic.com/2d0b9fa.png"));
			comboBox1.Items.Add(new Country("Cayman Islands", "http://i37.tinypic.com/24epf03.png"));
			comboBox1.Items.Add(new Country("Central African Republic", "http://i33.tinypic.com/iwqbza.png"));
			comboBox1.Items.Add(new Country("Ceuta", "http://i37.tinypic.com/b9el8i.png"));
			comboBox1.Items.Add(new Country("Chad", "http://i33.tinypic.com/rk4lsj.png"));
			comboBox1.Items.Add(new Country("Chile", "http://i33.tinypic.com/258xoip.png"));
			comboBox1.Items.Add(new Country("Peoples' Republic of China", "http://i37.tinypic.com/9geu6x.png"));
			comboBox1.Items.Add(new Country("Republic of China", "http://i37.tinypic.com/1y0o50.png"));
			comboBox1.Items.Add(new Country("Christmas Island", "http://i34.tinypic.com/2ueqs8i.png"));
			comboBox1.Items.Add(new Country("Clipperton Island", "http://i38.tinypic.com/2d93eib.png"));
			comboBox1.Items.Add(new Country("Cocos Islands", "http://i38.tinypic.com/3502a12.png"));
			comboBox1.Items.Add(new Country("Comoros", "http://i34.tinypic.com/29l096x.png"));
			comboBox1.Items.Add(new Country("Cook Islands", "http://i37.tinypic.com/153xzk8.png"));
			comboBox1.Items.Add(new Country("Coral Sea Islands", "http://i36.tinypic.com/2vmwnph.png"));
			comboBox1.Items.Add(new Country("Colombia", "http://i35.tinypic.com/fcmjkk.png"));
			comboBox1.Items.Add(new Country("Replublic of the Congo", "http://i37.tinypic.com/2epol8z.png"));
			comboBox1.Items.Add(new Country("Costa Rica", "http://i34.tinypic.com/2wnreci.png"));
			comboBox1.Items.Add(new Country("Cota de'lvoire", "http://i38.tinypic.com/1t98xi.png"));
			comboBox1.Items.Add(new Country("Croatia", "http://i38.tinypic.com/kyuex.png"));
			comboBox1.Items.Add(new Country("Cuba", "http://i35.tinypic.com/5ethtz.png"));
			comboBox1.Items.Add(new Country("Cyprus", "http://i38.tinypic.com/miz2fn.png"));
			comboBox1.Items.Add(new Country("Turkish Republic of Northern Cyprus", "http://i37.tinypic.com/2ueia00.png"));
			comboBox1.Items.Add(new Country("Czech Republic", "http://i36.tinypic.com/mahun7.png"));
			comboBox1.Items.Add(new Country("Denmark", "http://i34.tinypic.com/2yxmd6p.png"));
			comboBox1.Items.Add(new Country("Dominica", "http://i38.tinypic.com/k04l8k.png"));
			comboBox1.Items.Add(new Country("Dominican Republic", "http://i34.tinypic.com/3321iet.png"));
			comboBox1.Items.Add(new Country("Djibouti", "http://i37.tinypic.com/2natau0.png"));
			comboBox1.Items.Add(new Country("Ecuador", "http://i34.tinypic.com/rc5yiu.png"));
			comboBox1.Items.Add(new Country("Egypt", "http://i38.tinypic.com/65bjio.png"));
			comboBox1.Items.Add(new Country("Equatorial Guinea", "http://i34.tinypic.com/oj0dmu.png"));
			comboBox1.Items.Add(new Country("El Salvador", "http://i33.tinypic.com/34nsc5f.png"));
			comboBox1.Items.Add(new Country("Eritrea", "http://i38.tinypic.com/2jegxz.png"));
			comboBox1.Items.Add(new Country("Estonia", "http://i36.tinypic.com/2n22y9t.png"));
			comboBox1.Items.Add(new Country("Ethiopia", "http://i36.tinypic.com/np2zx1.png"));
			comboBox1.Items.Add(new Country("Falkland Islands", "http://i36.tinypic.com/2qx2d8m.png"));
			comboBox1.Items.Add(new Country("Faroe Islands", "http://i38.tinypic.com/o585e8.png"));
			comboBox1.Items.Add(new Country("Fiji", "http://i37.tinypic.com/30041lu.png"));
			comboBox1.Items.Add(new Country("Finland", "http://i33.tinypic.com/2zzrg4m.png"));
			comboBox1.Items.Add(new Country("France", "http://i38.tinypic.com/2d93eib.png"));
			comboBox1.Items.Add(new Country("Gabon", "http://i35.tinypic.com/2nsqkoy.png"));
			comboBox1.Items.Add(new Country("Gambia", "http://i38.tinypic.com/55f9eg.png"));
			comboBox1.Items.Add(new Country("Georgia", "http://i33.tinypic.com/2nl8c5t.png"));
			comboBox1.Items.Add(new Country("Germany", "http://i34.tinypic.com/303beq1.png"));
			comboBox1.Items.Add(new Country("Ghana", "http://i38.tinypic.com/2ahgjsk.png"));
			comboBox1.Items.Add(new Country("Gibraltar", "http://i37.tinypic.com/309otva.png"));
			comboBox1.Items.Add(new Country("Grece", "http://i37.tinypic.com/2vkjcec.png"));
			comboBox1.Items.Add(new Country("Guam", "http://i34.tinypic.com/nn4qxh.png"));
			comboBox1.Items.Add(new Country("Guernsey", "http://i33.tinypic.com/2helmc1.png"));
			comboBox1.Items.Add(new Country("Guinea", "http://i37.tinypic.com/wwbsex.png"));
			comboBox1.Items.Add(new Country("Guinea-Bissau", "http://i37.tinypic.com/14ak2gh.png"));
			comboBox1.Items.Add(new Country("Greenland", "http://i34.tinypic.com/291cj29.png"));
			comboBox1.Items.Add(new Country("Grenada", "http://i36.tinypic.com/s247js.png"));
			comboBox1.Items.Add(new Country("Guadeloupe", "http://i33.tinypic.com/2rxcv2u.png"));
			comboBox1.Items.Add(new Country("Guatemala", "http://i34.tinypic.com/33bmyyq.png"));
			comboBox1.Items.Add(new Country("Guyana", "http://i37.tinypic.com/wb9v0j.png"));
			comboBox1.Items.Add(new Country("Haiti", "http://i37.tinypic.com/9stchc.png"));
			comboBox1.Items.Add(new Country("Hawaii", "http://i33.tinypic.com/20hwqzb.png"));
			comboBox1.Items.Add(new Country("Honduras", "http://i34.tinypic.com/hvwi1g.png"));
			comboBox1.Items.Add(new Country("Hong Kong", "http://i33.tinypic.com/2q16gdj.png"));
			comboBox1.Items.Add(new Country("Hungary", "http://i37.tinypic.com/2cxjfvq.png"));
			comboBox1.Items.Add(new Country("Iceland", "http://i35.tinypic.com/szakag.png"));
			comboBox1.Items.Add(new Country("India", "http://i35.tinypic.com/29nj9tg.png"));
			comboBox1.Items.Add(new Country("Indonesia", "http://i38.tinypic.com/2j5exb8.png"));
			comboBox1.Items.Add(new Country("Iran", "http://i35.tinypic.com/14c8tjt.png"));
			comboBox1.Items.Add(new Country("Iraq", "http://i34.tinypic.com/1zefepv.png"));
			comboBox1.Items.Add(new Country("Isla Aves", "http://i38.tinypic.com/mhygpx.png"));
			comboBox1.Items.Add(new Country("Israel", "http://i33.tinypic.com/wgq791.png"));
			comboBox1.Items.Add(new Country("Ireland", "http://i33.tinypic.com/33thvzb.png"));
			comboBox1.Items.Add(new Country("Isle of Man", "http://i37.tinypic.com/erha91.jpg"));
			comboBox1.Items.Add(new Country("Italy", "http://i33.tinypic.com/2lj2k48.png"));
			comboBox1.Items.Add(new Country("Jamaica", "http://i38.tinypic.com/s4c3z6.png"));
			comboBox1.Items.Add(new Country("Japan", "http://i36.tinypic.com/16k264y.png"));
			comboBox1.Items.Add(new Country("Jersey", "http://i36.tinypic.com/fnsjfa.png"));
			comboBox1.Items.Add(new Country("Jordan", "http://i38.tinypic.com/hvnywo.png"));
			comboBox1.Items.Add(new Country("Kenya", "http://i33.tinypic.com/260wcqx.png"));
			comboBox1.Items.Add(new Country("Kiribati", "http://i35.tinypic.com/mkdeur.png"));
			comboBox1.Items.Add(new Country("North Korea", "http://i36.tinypic.com/1zbvxfq.png"));
			comboBox1.Items.Add(new Country("South Korea", "http://i38.tinypic.com/nf5h86.png"));
			comboBox1.Items.Add(new Country("Kuwait", "http://i34.tinypic.com/6pm82g.png"));
			comboBox1.Items.Add(new Country("Kyrgyzstan", "http://i37.tinypic.com/2yxgh84.png"));
			comboBox1.Items.Add(new Country("Latvia", "http://i38.tinypic.com/33db13d.png"));
			comboBox1.Items.Add(new Country("Laos", "http://i35.tinypic.com/evb812.png"));
			comboBox1.Items.Add(new Country("Lebanon", "http://i37.tinypic.com/2vt5v0x.png"));
			comboBox1.Items.Add(new Country("Lesotho", "http://i33.tinypic.com/16gfok2.png"));
			comboBox1.Items.Add(new Country("Liberia", "http://i35.tinypic.com/hta7gg.png"));
			comboBox1.Items.Add(new Country("Libya", "http://i33.tinypic.com/e7cbd3.png"));
			comboBox1.Items.Add(new Country("Liechtenstein", "http://i38.tinypic.com/2zq8y2v.png"));
			comboBox1.Items.Add(new Country("Lithuania", "http://i38.tinypic.com/555j55.png"));
			comboBox1.Items.Add(new Country("Luxembourg", "http://i38.tinypic.com/e8wvev.png"));
			comboBox1.Items.Add(new Country("Macedonia", "http://i35.tinypic.com/2rnvcqa.png"));
			comboBox1.Items.Add(new Country("Macou", "http://i37.tinypic.com/nv5lr5.png"));
			comboBox1.Items.Add(new Country("Madagascar", "http://i37.tinypic.com/2powfhd.png"));
			comboBox1.Items.Add(new Country("Madeira", "http://i36.tinypic.com/jgkrig.png"));
			comboBox1.Items.Add(new Country("Malawi", "http://i34.tinypic.com/35d16qg.png"));
			comboBox1.Items.Add(new Country("Malaysia", "http://i37.tinypic.com/op49wo.png"));
			comboBox1.Items.Add(new Country("Maldives", "http://i35.tinypic.com/14iptw1.png"));
			comboBox1.Items.Add(new Country("Mali", "http://i34.tinypic.com/suzxtu.png"));
			comboBox1.Items.Add(new Country("Malta", "http://i38.tinypic.com/qx51u1.png"));
			comboBox1.Items.Add(new Country("Marshall Islands", "http://i33.tinypic.com/1z6v5sp.png"));
			comboBox1.Items.Add(new Country("Martinique", "http://i33.tinypic.com/2eamc02.png"));
			comboBox1.Items.Add(new Country("Mauritania", "http://i33.tinypic.com/2lkqkxy.png"));
			comboBox1.Items.Add(new Country("Mauritis", "http://i37.tinypic.com/2mqjl2e.png"));
			comboBox1.Items.Add(new Country("Mayotte", "http://i38.tinypic.com/2d93eib.png"));
			comboBox1.Items.Add(new Country("Melilla", "http://i33.tinypic.com/2h8a5gh.png"));
			comboBox1.Items.Add(new Country("Mexico", "http://i36.tinypic.com/2zqvep3.png"));
			comboBox1.Items.Add(new Country("Federated States of Micronesia", "http://i33.tinypic.com/4ql7r7.png"));
			comboBox1.Items.Add(new Country("Moldova", "http://i35.tinypic.com/1411fh5.png"));
			comboBox1.Items.Add(new Country("Mongolia", "http://i38.tinypic.com/vzg61f.png"));
			comboBox1.Items.Add(new Country("Montserrat", "http://i37.tinypic.com/2585eog.png"));
			comboBox1.Items.Add(new Country("Monaco", "http://i33.tinypic.com/2cdkifq.png"));
			comboBox1.Items.Add(new Country("Montenegro", "http://i38.tinypic.com/3535sfb.png"));
			comboBox1.Items.Add(new Country("Morocco", "http://i37.tinypic.com/5jyamf.png"));
			comboBox1.Items.Add(new Country("Mozambique", "http://i33.tinypic.com/2u5aqn9.png"));
			comboBox1.Items.Add(new Country("Myanmar", "http://i33.tinypic.com/1zz4xh4.png"));
			comboBox1.Items.Add(new Country("Nagomo-Karabakh", "http://i38.tinypic.com/2j1994g.png"));
			comboBox1.Items.Add(new Country("Nambia", "http://i36.tinypic.com/21l1mxv.png"));
			comboBox1.Items.Add(new Country("Nauru", "http://i35.tinypic.com/14iosck.png"));
			comboBox1.Items.Add(new Country("Navassa Island", "http://i34.tinypic.com/11mdudf.png"));
			comboBox1.Items.Add(new Country("Nepal", "http://i37.tinypic.com/2r6k22d.png"));
			comboBox1.Items.Add(new Country("Netherlands", "http://i37.tinypic.com/66c4rl.png"));
			comboBox1.Items.Add(new Country("Netherlands Antilles", "http://i35.tinypic.com/25qri47.png"));
			comboBox1.Items.Add(new Country("New Zeland", "http://i36.tinypic.com/2a0cjgh.png"));
			comboBox1.Items.Add(new Country("Nicaragua", "http://i36.tinypic.com/25fjay1.png"));
			comboBox1.Items.Add(new Country("Niger", "http://i35.tinypic.com/2niu1jn.png"));
			comboBox1.Items.Add(new Country("Nigeria", "http://i33.tinypic.com/ztt4k4.png"));
			comboBox1.Items.Add(new Country("Niue", "http://i37.tinypic.com/35jgr9y.png"));
			comboBox1.Items.Add(new Country("Norfolk Island", "http://i35.tinypic.com/2vvs95d.png"));
			comboBox1.Items.Add(new Country("Northern Marina Islands", "http://i35.tinypic.com/16jeflw.png"));
			comboBox1.Items.Add(new Country("Norway", "http://i34.tinypic.com/2e1hcb7.png"));
			comboBox1.Items.Add(new Country("Oman", "http://i36.tinypic.com/5o7bxs.png"));
			comboBox1.Items.Add(new Country("Pakistan", "http://i38.tinypic.com/10mn90k.png"));
			comboBox1.Items.Add(new Country("Palau", "http://i36.tinypic.com/za0cn.png"));
			comboBox1.Items.Add(new Country("Palestine", "http://i33.tinypic.com/5kokrc.png"));
			comboBox1.Items.Add(new Country("Panama", "http://i35.tinypic.com/2sb2xsh.png"));
			comboBox1.Items.Add(new Country("Papua New Guinea", "http://i37.tinypic.com/fa395d.png"));
			comboBox1.Items.Add(new Country("Paraguay", "http://i33.tinypic.com/6nw5tl.png"));
			comboBox1.Items.Add(new Country("Peru", "http://i34.tinypic.com/2j1692h.png"));
			comboBox1.Items.Add(new Country("Philippines", "http://i33.tinypic.com/15pn5n5.png"));
			comboBox1.Items.Add(new Country("Pitcairn Islands", "http://i38.tinypic.com/icu1it.png"));
			comboBox1.Items.Add(new Country("Poland", "http://i33.tinypic.com/5znyw6.png"));
			comboBox1.Items.Add(new Country("Portugal", "http://i37.tinypic.com/33ttagi.png"));
			comboBox1.Items.Add(new Country("Puerto Rico", "http://i36.tinypic.com/2lldb2x.png"));
			comboBox1.Items.Add(new Country("Qatar", "http://i37.tinypic.com/jze2rk.png"));
			comboBox1.Items.Add(new Country("Reunion", "http://i38.tinypic.com/2d93eib.png"));
			comboBox1.Items.Add(new Country("Romania", "http://i38.tinypic.com/20h4hs1.png"));
			comboBox1.Items.Add(new Country("Russia", "http://i37.tinypic.com/11uf6eb.png"));
			comboBox1.Items.Add(new Country("Rwanda", "http://i34.tinypic.com/2j5bfvr.png"));
			comboBox1.Items.Add(new Country("Sahrawi Arab Democratic Republic", "http://i37.tinypic.com/9a4iv5.png"));
			comboBox1.Items.Add(new Country("Saint Barthelemy", "http://i38.tinypic.com/dwrhbo.png"));
			comboBox1.Items.Add(new Country("Saint Helena", "http://i37.tinypic.com/6zc9qe.png"));
			comboBox1.Items.Add(new Country("Saint Kitts and Nevis", "http://i36.tinypic.com/15fhgsk.png"));
			comboBox1.Items.Add(new Country("Saint Martin", "http://i37.tinypic.com/30k4n4o.png"));
			comboBox1.Items.Add(new Country("Saint Pierre and Miquelon", "http://i38.tinypic.com/2rrweow.png"));
			comboBox1.Items.Add(new Country("Sain Vincent and the Grenadines", "http://i33.tinypic.com/2v9pwud.png"));
			comboBox1.Items.Add(new Country("Samoa", "http://i33.tinypic.com/rw1d6q.png"));
			comboBox1.Items.Add(new Country("San Anrés y Providencia", "http://i36.tinypic.com/2hxlumr.png"));
			comboBox1.Items.Add(new Country("San Marino", "http://i35.tinypic.com/2ik5i52.png"));
			comboBox1.Items.Add(new Country("Sao Tome and Principe", "http://i34.tinypic.com/xc1yqf.png"));
			comboBox1.Items.Add(new Country("Saudi Arabia", "http://i36.tinypic.com/5v6fzn.png"));
			comboBox1.Items.Add(new Country("Senegal", "http://i35.tinypic.com/2ik9sae.png"));
			comboBox1.Items.Add(new Country("Serbia", "http://i35.tinypic.com/11ghq84.png"));
			comboBox1.Items.Add(new Country("Seychelles", "http://i35.tinypic.com/e6u1iu.png"));
			comboBox1.Items.Add(new Country("Sierra Leone", "http://i36.tinypic.com/v4pkqg.png"));
			comboBox1.Items.Add(new Country("Singapore", "http://i38.tinypic.com/iw6kbk.png"));
			comboBox1.Items.Add(new Country("Slovakia", "http://i35.tinypic.com/35m1jio.png"));
			comboBox1.Items.Add(new Country("Slovenia", "http://i38.tinypic.com/2q3xixz.png"));
			comboBox1.Items.Add(new Country("Solomon Islands", "http://i38.tinypic.com/x2m4ww.png"));
			comboBox1.Items.Add(new Country("Somalia", "http://i34.tinypic.com/w8qo9g.png"));
			comboBox1.Items.Add(new Country("South Africa", "http://i33.tinypic.com/b68voo.png"));
			comboBox1.Items.Add(new Country("South Ossetia", "http://i34.tinypic.com/2r7y9kw.png"));
			comboBox1.Items.Add(new Country("Spain", "http://i38.tinypic.com/ndjwvn.png"));
			comboBox1.Items.Add(new Country("Sri Lanka", "http://i33.tinypic.com/25ula2t.png"));
			comboBox1.Items.Add(new Country("Sudan", "http://i38.tinypic.com/2rxgsnn.png"));
			comboBox1.Items.Add(new Country("Suriname", "http://i34.tinypic.com/23w2o87.png"));
			comboBox1.Items.Add(new Country("Swaziland", "http://i34.tinypic.com/i1i4w4.png"));
			comboBox1.Items.Add(new Country("Sweden", "http://i38.tinypic.com/sq0f2v.png"));
			comboBox1.Items.Add(new Country("Switzerland", "http://i37.tinypic.com/9s431t.png"));
			comboBox1.Items.Add(new Country("Syria", "http://i33.tinypic.com/akk1md.png"));
			comboBox1.Items.Add(new Country("Tajikistan", "http://i36.tinypic.com/35ddwes.png"));
			comboBox1.Items.Add(new Country("Tanzania", "http://i36.tinypic.com/14m6efp.png"));
			comboBox1.Items.Add(new Country("Thailand", "http://i35.tinypic.com/2hi6qz4.png"));
			comboBox1.Items.Add(new Country("Timor-Leste", "http://i36.tinypic.com/nfppnm.jpg"));
			comboBox1.Items.Add(new Country("Togo", "http://i35.tinypic.com/2n8545i.png"));
			comboBox1.Items.Add(new Country("Tokelau", "http://i35.tinypic.com/2quqft0.png"));
			comboBox1.Items.Add(new Country("Tonga", "http://i34.tinypic.com/evctj4.png"));
			comboBox1.Items.Add(new Country("Trinidad and Tobago", "http://i37.tinypic.com/2mcin21.png"));
			comboBox1.Items.Add(new Country("Tunisia", "http://i37.tinypic.com/2cf6wia.png"));
			comboBox1.Items.Add(new Country("Turkey", "http://i37.tinypic.com/2m7w5z4.png"));
			comboBox1.Items.Add(new Country("Turkmeistan", "http://i33.tinypic.com/2zjm838.png"));
			comboBox1.Items.Add(new Country("Turks and Caicos Islands", "http://i38.tinypic.com/29olk4m.png"));
			comboBox1.Items.Add(new Country("Tuvalu", "http://i33.tinypic.com/2iibw3l.png"));
			comboBox1.Items.Add(new Country("Ukraine", "http://i35.tinypic.com/6f8e3m.png"));
			comboBox1.Items.Add(new Country("Uganda", "http://i34.tinypic.com/2potkhv.png"));
			comboBox1.Items.Add(new Country("United Arab Emirates", "http://i37.tinypic.com/2lj5bme.png"));
			comboBox1.Items.Add(new Country("United Kingdom", "http://i38.tinypic.com/2iacwhs.png"));
			comboBox1.Items.Add(new Country("United States", "http://i35.tinypic.com/11jp45f.png"));
			comboBox1.Items.Add(new Country("United States Virgin Islands", "http://i33.tinypic.com/aai3w9.png"));
			comboBox1.Items.Add(new Country("Uruguay", "http://i33.tinypic.com/1zc1tnc.png"));
			comboBox1.Items.Add(new Country("Uzbekistan", "http://i38.tinypic.com/24pzaeq.png"));
			comboBox1.Items.Add(new Country("Vanuatu", "http://i34.tinypic.com/hty2vb.png"));
			comboBox1.Items.Add(new Country("Vatican City", "http://i38.tinypic.com/2e5o4ev.png"));
			comboBox1.Items.Add(new Country("Venezuela", "http://i38.tinypic.com/mhygpx.jpg"));
			comboBox1.Items.Add(new Country("Vietnam", "http://i36.tinypic.com/kcle2u.png"));
			comboBox1.Items.Add(new Country("Wallis and Futuna", "http://i36.tinypic.com/2eb7q4g.png"));
			comboBox1.Items.Add(new Country("World Citizen", "http://i37.tinypic.com/2co35zn.jpg"));
			comboBox1.Items.Add(new Country("Yemen", "http://i35.tinypic.com/wmfjlz.png"));
			comboBox1.Items.Add(new Country("Zambia", "http://i33.tinypic.com/2efqscm.png"));
			comboBox1.Items.Add(new Country("Zimbabwe", "http://i37.tinypic.com/9a4iv5.png"));
            
			comboBox1.SelectedIndex = 0;

			FinishTokenUpdate();
		}

        /// <summary>Initialises the toke/// </summary>
        protected override void InitialInitToken()
        {
            theEffectToken = new FrameConfigToken();
        }

        /// <summary>Initialises the token from the dialog/// </summary>
        protected override void InitTokenFromDialog()
        {
            FrameConfigToken token = (FrameConfigToken)theEffectToken;
			token.flag = newflag;
        }

        /// <summary>Accepts the dialog/// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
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
		private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index != -1)
			{
				// Draw the background of the item.
				e.Graphics.FillRectangle(new SolidBrush(comboBox1.BackColor),
				e.Bounds);
				e.Graphics.DrawString(((Country)comboBox1.Items[e.Index]).name, comboBox1.Font,
				new SolidBrush(comboBox1.ForeColor), e.Bounds.Left, e.Bounds.Top);
				// If the item is selected, highlight it.
				if ((e.State & DrawItemState.Selected) != 0)
				{
					Rectangle rect = e.Bounds;
					rect = new Rectangle(rect.Left,  e.Bounds.Top, e.Bounds.Width - 1,  e.Bounds.Height - 1);
					e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)), rect);
					e.Graphics.DrawRectangle(SystemPens.Highlight, rect);
				}
			}
		}
		private void comboBox1_Resize(object sender, EventArgs e)
		{
			comboBox1.Invalidate();
		}
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBox1.SelectedIndex != -1)
			{
				try
				{
					System.Net.WebRequest request = System.Net.WebRequest.Create(((Country)comboBox1.SelectedItem).url);
					using (System.Net.WebResponse response = request.GetResponse())
					using (System.IO.Stream s = response.GetResponseStream())
					using (System.Drawing.Image image = System.Drawing.Image.FromStream(s))
					{
						newflag = new Bitmap(image);
					}
					FinishTokenUpdate();
				}
				catch
				{
					MessageBox.Show("Flag not loaded, it may have been taken down or you are not connected to the internet. Please inform Sam Carter of this error.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					newflag = new Bitmap(10, 10);
					FinishTokenUpdate();
				}
			
			
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PaintDotNet.PdnInfo.OpenUrl(this, "http://www.tinypic.com");
		}
    }
}
