/*
 * Builds a dialog where the user picks another Paint.NET effect from a searchable tree and sets
 * hue, saturation, value and alpha range conditions, storing both in an EffectsLabConfigToken. The
 * constructor loads every file in the Effects folder beside the entry assembly, plus
 * PaintDotNet.Effects.dll, and creates one instance of each concrete Effect subclass. It keeps the
 * Adjustment and Effect ones in `effects`, and LoadEffects rebuilds the tree from that list on
 * every search. Pressing Use Effect creates a fresh instance of the selected effect. A
 * configurable effect gets its own config dialog, shown modeless, whose token changes are copied
 * into `token` and pushed through FinishTokenUpdate. Every condition control change is pushed the
 * same way, and InitTokenFromDialog and InitDialogFromToken move all of this state between the
 * controls and the token.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

using PaintDotNet;
using PaintDotNet.Effects;
using DraleLia.Common.UI;

using DraleLia.Resources;

namespace DraleLia.Effects.EffectsLab
{
#pragma warning disable 612
    /// <summary>
    /// Hosts the chosen effect's dialog as a modeless child, so at most one extra window is tied to
    /// this one through `dialog`.
    /// </summary>
    public class EffectsLabConfigDialog : EffectConfigDialog
    {
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonSelectEffect;
        private TreeView treeView;

        private Label labelEffectName;
        private PictureBox pictureBoxEffectIcon;

        private TreeNode treeNode1;
        private TreeNode treeNode2;

        /// <summary>
        /// This is the master list filled once in the constructor; the tree is only a filtered view
        /// of it, and each effect node holds one of these instances in its Tag.
        /// </summary>
        private List<Effect> effects;
        /// <summary>
        /// This is the effect chosen by Use Effect, a new instance rather than the tree's own; it
        /// is null until a choice succeeds, and is reset to null when a choice fails.
        /// </summary>
        private Effect effect;
        /// <summary>
        /// This is the chosen effect's own token, copied from its child dialog; it stays null for
        /// effects that are not configurable.
        /// </summary>
        private EffectConfigToken token;
        /// <summary>
        /// This is non-null only while the child dialog is open, because DialogClosed clears it;
        /// while it is set, the Use Effect button stays disabled.
        /// </summary>
        private EffectConfigDialog dialog;
        private GroupBox groupBoxEffects;
        private GroupBox groupBoxConditions;
        private SearchBox searchBox;
        private CheckableGroupBox checkableGroupBoxHue;
        private CheckableGroupBox checkableGroupBoxSaturation;
        private CheckableGroupBox checkableGroupBoxValue;
        private CheckableGroupBox checkableGroupBoxAlpha;

        private ColorSliderMinMaxCombo colorGradientMinMaxControlHue;
        private ColorSliderMinMaxCombo colorGradientMinMaxControlSaturation;
        private ColorSliderMinMaxCombo colorGradientMinMaxControlValue;
        private ColorSliderMinMaxCombo colorGradientMinMaxControlAlpha;

        #region Initialization

        /// <summary>
        /// This text is appended to the tree text of configurable effects only; lookups by name use
        /// Effect.Name, so they never see this suffix.
        /// </summary>
        private string extention = "...";

        public EffectsLabConfigDialog() 
        {
            // This must run first, because every control field is null until it does.
            InitializeComponent();

            // Designer Definitions

            treeNode1 = new TreeNode("Adjustments", 1, 1);
            // Image index 1 is the closed-folder icon; the ImageList it refers to is only assigned
            // further down, and the index resolves once the list is set.
            treeNode2 = new TreeNode("Effects", 1, 1);

            treeNode1.ImageIndex = 1;
            treeNode1.Name = "adjustmentsNode";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Text = "Adjustments";

            treeNode2.ImageIndex = 1;
            treeNode2.Name = "effectsNode";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Effects";

            // The names "adjustmentsNode" and "effectsNode" are the keys that AddEffect,
            // RemoveEffect and LoadEffects use to find the two branches, so renaming them breaks
            // those methods.
            this.treeView.Nodes.AddRange(new TreeNode[] { treeNode1, treeNode2 });

            // Custom Code

            this.treeView.TreeViewNodeSorter = new TreeNodeComparer();
            // The label stays empty until an effect is chosen.
            this.labelEffectName.Text = "";

            // Attempt to open every dll in the effects folder, looking for plugins.

            string baseDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            // These paths are joined with a backslash, so they assume Windows path syntax.
            string paintDotNetCoreDll = baseDirectory + "\\PaintDotNet.Effects.dll";
            string effectsDirectory = baseDirectory + "\\Effects";

            // GetFiles returns every file, not only DLLs, and gives full paths; files that are not
            // assemblies fail to load below and are skipped.
            string[] dlls = Directory.GetFiles(effectsDirectory);

            // The image order is fixed: 0 is the plugin icon, 1 the closed folder and 2 the open
            // folder. NodeExpanded and NodeCollapsed rely on indexes 1 and 2, and effect images
            // are appended after these three.
            ImageList imageList = new ImageList();
            imageList.Images.Add(PluginResources.GetImage("PluginIcon"));
            imageList.Images.Add(PluginResources.GetImage("ClosedFolderIcon"));
            imageList.Images.Add(PluginResources.GetImage("OpenFolderIcon"));

            this.treeView.ImageList = imageList;

            effects = new List<Effect>();

            Assembly assembly;
            foreach (string dll in dlls)
            {
                try
                {
                    // Each entry from GetFiles is already rooted, so Path.Combine returns it
                    // unchanged. Any load or scan failure skips just this file.
                    assembly = Assembly.LoadFrom(Path.Combine(effectsDirectory, dll));
                    this.effects.AddRange(this.GetEffectsFromAssembly(assembly));
                }
                catch 
                {
                    // This Particular dll is not a valid assembelmy, we will ignore.
                }
            }

            // Now add the built-in PDN effects:
            assembly = Assembly.LoadFrom(paintDotNetCoreDll);

            // The built-in effects are appended after the plugins. This load is outside any try
            // block, so a failure here escapes the constructor.
            this.effects.AddRange(this.GetEffectsFromAssembly(assembly));
            
            // A null keyword means no filter, so the first fill shows every effect.
            this.LoadEffects(null);


            // These localized strings replace the designer's placeholder texts, including the two
            // branch captions.
            this.buttonCancel.Text = PluginResources.GetString("Effects.EffectsLab.CancelButton");
            this.buttonOK.Text = PluginResources.GetString("Effects.EffectsLab.OKButton");
            this.treeNode1.Text = PluginResources.GetString("Effects.EffectsLab.AdjustmentsTreeNode");
            this.treeNode2.Text = PluginResources.GetString("Effects.EffectsLab.EffectsTreeNode");
            this.groupBoxEffects.Text = PluginResources.GetString("Effects.EffectsLab.EffectsLabel");
            this.searchBox.BackText = PluginResources.GetString("Effects.EffectsLab.SearchPluginsText");
            this.searchBox.Text = PluginResources.GetString("Effects.EffectsLab.SearchPluginsText");
            this.buttonSelectEffect.Text = PluginResources.GetString("Effects.EffectsLab.UseEffectButton");
            this.groupBoxConditions.Text = PluginResources.GetString("Effects.EffectsLab.ConditionsLabel");
            this.checkableGroupBoxAlpha.Text = PluginResources.GetString("Effects.EffectsLab.AlphaLabel");
            this.checkableGroupBoxValue.Text = PluginResources.GetString("Effects.EffectsLab.ValueLabel");
            this.checkableGroupBoxSaturation.Text = PluginResources.GetString("Effects.EffectsLab.SaturationLabel");
            this.checkableGroupBoxHue.Text = PluginResources.GetString("Effects.EffectsLab.HueLabel");
            this.Text = PluginResources.GetString("Effects.EffectsLab.Name");
        }

        #endregion

        /// <summary>
        /// Creates one instance of each concrete Effect subclass through its parameterless
        /// constructor and keeps it only if its category is Adjustment or Effect. Any exception
        /// stops the scan, and the method returns whatever it collected up to that point. Such an
        /// exception can come from GetTypes, from a type with no parameterless constructor
        /// (GetConstructor returns null), or from a constructor that throws.
        /// </summary>
        public List<Effect> GetEffectsFromAssembly(Assembly assembly)
        {
            List<Effect> effects = new List<Effect>();

            try
            {
                foreach (Type type in assembly.GetTypes())
                {
                    // IsSubclassOf is false for Effect itself, so only derived types qualify.
                    if (type.IsSubclassOf(typeof(Effect)) && !type.IsAbstract)
                    {
                        Effect theEffect = (Effect)type.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
                        if (theEffect.Category == EffectCategory.Adjustment || theEffect.Category == EffectCategory.Effect)
                        {
                            effects.Add(theEffect);
                        }
                    }
                }
            }
            catch
            {
                //This is probably the PSC plugin.
            }

            return effects;
        }

        #region Effect Tree View Controls

        /// <summary>
        /// Runs the same scan but adds each instance straight to the tree with a sort after every
        /// add. It has no category filter of its own, but AddEffect(Effect, bool) attaches only
        /// Adjustment and Effect nodes. A failure stops the remaining types, while nodes already
        /// added stay in the tree.
        /// </summary>
        public void AddEffect(Assembly assembly)
        {
            try
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsSubclassOf(typeof(Effect)) && !type.IsAbstract)
                    {
                        Effect theEffect = (Effect)type.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
                        this.AddEffect(theEffect, true);
                    }
                }
            }
            catch
            {
                //This is probably the PSC plugin.
            }
        }

        /// <summary>
        /// Builds one tree node for the effect and attaches it under its category branch, creating
        /// the submenu folder if needed. Blocked effects and categories other than Adjustment and
        /// Effect produce no node.
        /// </summary>
        public void AddEffect(Effect e, bool sort)
        {
            if (this.IsOnBlockedList(e))
            {
                return;
            }

            // For example, a configurable effect named "Twist" is shown as "Twist" followed by the
            // suffix, while a non-configurable one is shown under its plain name.
            string effectName = e.Name + (e.CheckForEffectFlags(EffectFlags.Configurable) ? this.extention : "");
            TreeNode treeNode;

            if (e.Image == null)
            {
                treeNode = new TreeNode(effectName);
            }
            else
            {
                // The new image is appended, so its index is Count - 1. With three base icons, the
                // first effect image gets index 3.
                this.treeView.ImageList.Images.Add(e.Image);
                treeNode =
                    new TreeNode(effectName, this.treeView.ImageList.Images.Count - 1, this.treeView.ImageList.Images.Count - 1);
            }

            // The Tag tells effect nodes from folder nodes: folder and branch nodes have a null
            // Tag, which the selection handler and Use Effect depend on.
            treeNode.Tag = e;


            if (e.Category == EffectCategory.Adjustment)
            {
                this.treeView.Nodes["adjustmentsNode"].Nodes.Add(treeNode);
            }
            else if (e.Category == EffectCategory.Effect)
            {
                string subMenuName = e.SubMenuName;
                if (subMenuName == null)
                {
                    this.treeView.Nodes["effectsNode"].Nodes.Add(treeNode);
                }
                else
                {
                    // A submenu folder is created once, keyed by its name, and reused for later
                    // effects in the same submenu; it uses the closed-folder image, index 1.
                    if (!this.treeView.Nodes["effectsNode"].Nodes.ContainsKey(subMenuName))
                    {
                        TreeNode subMenuNode = new TreeNode(subMenuName, 1, 1);
                        subMenuNode.Name = subMenuName;

                        this.treeView.Nodes["effectsNode"].Nodes.Add(subMenuNode);
                    }

                    this.treeView.Nodes["effectsNode"].Nodes[subMenuName].Nodes.Add(treeNode);
                }
            }

            // LoadEffects passes false and sorts once after adding the whole batch.
            if (sort)
            {
                this.treeView.Sort();
            }
        }


        /// <summary>
        /// Looks in the effect's category branch, or in its submenu folder, for the first node
        /// whose tagged effect has the same Name, and removes that node. Any exception is
        /// swallowed, which leaves the tree as it was at the point of failure.
        /// </summary>
        public void RemoveEffect(Effect e)
        {
            try
            {   
                 TreeNode parentNode = new TreeNode();

                if (e.Category == EffectCategory.Adjustment)
                {
                    foreach (TreeNode t in this.treeView.Nodes["adjustmentsNode"].Nodes)
                    {
                        // The match is on Name, so any instance with the same name matches, not
                        // only the one stored in the Tag.
                        if (((Effect)t.Tag).Name == e.Name)
                        {
                            parentNode = t;
                            break;
                        }
                    }
                    this.treeView.Nodes["adjustmentsNode"].Nodes.Remove(parentNode);
                }
                else if (e.Category == EffectCategory.Effect)
                {
                    string subMenuName = e.SubMenuName;
                    if (subMenuName == null)
                    {
                        foreach (TreeNode t in this.treeView.Nodes["effectsNode"].Nodes)
                        {
                            if (((Effect)t.Tag).Name == e.Name)
                            {
                                parentNode = t;
                                break;
                            }
                        }
                        this.treeView.Nodes["effectsNode"].Nodes.Remove(parentNode);
                    }
                    else
                    {
                        foreach (TreeNode t in this.treeView.Nodes["effectsNode"].Nodes[subMenuName].Nodes)
                        {
                            if (((Effect)t.Tag).Name == e.Name)
                            {
                                parentNode = t;
                                break;
                            }
                        }
                         this.treeView.Nodes["effectsNode"].Nodes[subMenuName].Nodes.Remove(parentNode);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears both branches, which also drops every submenu folder, then re-adds each effect
        /// whose name starts with the keyword, ignoring case through ToLower. For example, "bl"
        /// matches "Blur" but not "Motion Blur". A folder reappears only if one of its effects
        /// matches.
        /// </summary>
        public void LoadEffects(string keyword)
        {
            if (keyword == null)
            {
                keyword = "";
            }

            this.treeView.Nodes["adjustmentsNode"].Nodes.Clear();
            this.treeView.Nodes["effectsNode"].Nodes.Clear();

            foreach (Effect e in this.effects)
            {
                if ((e.Name.ToLower().StartsWith(keyword.ToLower())) || keyword == "")
                {
                    this.AddEffect(e, false);
                }
            }

            this.treeView.Sort();

            // With no filter, Adjustments starts collapsed and Effects expanded; with a filter,
            // every branch is expanded so all matches are visible.
            if (keyword == "")
            {
                this.treeView.Nodes["adjustmentsNode"].Collapse();
                this.treeView.Nodes["effectsNode"].Expand();
            }
            else
            {
                this.treeView.ExpandAll();
            }


            // The tree scrolls to Adjustments when it has any matches; otherwise it scrolls to
            // Effects.
            if (this.treeView.Nodes["adjustmentsNode"].Nodes.Count != 0)
            {
                this.treeView.TopNode = this.treeView.Nodes["adjustmentsNode"];
            }
            else
            {
                this.treeView.TopNode = this.treeView.Nodes["effectsNode"];
            }
        }

        /// <summary>
        /// Returns true when the effect's name, or its submenu name, exactly equals an entry in one
        /// of these lists; the comparison is case-sensitive, and both lists are rebuilt on each
        /// call.
        /// </summary>
        public bool IsOnBlockedList(Effect effect)
        {
            List<string> blockedEffects = new List<string>();

            blockedEffects.Add("ScriptLab");
            blockedEffects.Add("Effects Lab");
            blockedEffects.Add("Gaussian Blur -- Obsolete");

            List<string> blockedSubmenus = new List<string>();

            blockedSubmenus.Add("Steganography");

            foreach (string s in blockedEffects)
            {
                if (effect.Name == s)
                {
                    return true;
                }
            }

            foreach (string s in blockedSubmenus)
            {
                if (effect.SubMenuName == s)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

       #region Designer Code

        /// <summary>
        /// The slider ranges match the defaults in InitialInitToken: hue 0–360, saturation and
        /// value 0–100, alpha 0–255, and all four condition groups start checked. Every checked
        /// change and every min or max change is wired to a handler that calls FinishTokenUpdate.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.treeView = new System.Windows.Forms.TreeView();
            this.groupBoxEffects = new System.Windows.Forms.GroupBox();
            this.labelEffectName = new System.Windows.Forms.Label();
            this.pictureBoxEffectIcon = new System.Windows.Forms.PictureBox();
            this.searchBox = new DraleLia.Common.UI.SearchBox();
            this.buttonSelectEffect = new System.Windows.Forms.Button();
            this.groupBoxConditions = new System.Windows.Forms.GroupBox();
            this.checkableGroupBoxAlpha = new DraleLia.Common.UI.CheckableGroupBox();
            this.colorGradientMinMaxControlAlpha = new DraleLia.Common.UI.ColorSliderMinMaxCombo();
            this.checkableGroupBoxValue = new DraleLia.Common.UI.CheckableGroupBox();
            this.colorGradientMinMaxControlValue = new DraleLia.Common.UI.ColorSliderMinMaxCombo();
            this.checkableGroupBoxSaturation = new DraleLia.Common.UI.CheckableGroupBox();
            this.colorGradientMinMaxControlSaturation = new DraleLia.Common.UI.ColorSliderMinMaxCombo();
            this.checkableGroupBoxHue = new DraleLia.Common.UI.CheckableGroupBox();
            this.colorGradientMinMaxControlHue = new DraleLia.Common.UI.ColorSliderMinMaxCombo();
            this.groupBoxEffects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEffectIcon)).BeginInit();
            this.groupBoxConditions.SuspendLayout();
            this.checkableGroupBoxAlpha.SuspendLayout();
            this.checkableGroupBoxValue.SuspendLayout();
            this.checkableGroupBoxSaturation.SuspendLayout();
            this.checkableGroupBoxHue.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(532, 399);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancelClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(451, 399);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOKClicked);
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(6, 45);
            this.treeView.Name = "treeView";
            this.treeView.PathSeparator = "/";
            this.treeView.Size = new System.Drawing.Size(266, 301);
            this.treeView.TabIndex = 0;
            this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.NodeCollapsed);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSelectionChanged);
            this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.NodeExpanded);
            // 
            // groupBoxEffects
            // 
            this.groupBoxEffects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEffects.Controls.Add(this.labelEffectName);
            this.groupBoxEffects.Controls.Add(this.pictureBoxEffectIcon);
            this.groupBoxEffects.Controls.Add(this.searchBox);
            this.groupBoxEffects.Controls.Add(this.buttonSelectEffect);
            this.groupBoxEffects.Controls.Add(this.treeView);
            this.groupBoxEffects.Location = new System.Drawing.Point(12, 12);
            this.groupBoxEffects.Name = "groupBoxEffects";
            this.groupBoxEffects.Size = new System.Drawing.Size(278, 381);
            this.groupBoxEffects.TabIndex = 1;
            this.groupBoxEffects.TabStop = false;
            this.groupBoxEffects.Text = "Effect";
            // 
            // labelEffectName
            // 
            this.labelEffectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEffectName.AutoSize = true;
            this.labelEffectName.Location = new System.Drawing.Point(103, 357);
            this.labelEffectName.Name = "labelEffectName";
            this.labelEffectName.Size = new System.Drawing.Size(66, 13);
            this.labelEffectName.TabIndex = 12;
            this.labelEffectName.Text = "Effect Name";
            // 
            // pictureBoxEffectIcon
            // 
            this.pictureBoxEffectIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxEffectIcon.Location = new System.Drawing.Point(87, 354);
            this.pictureBoxEffectIcon.Name = "pictureBoxEffectIcon";
            this.pictureBoxEffectIcon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxEffectIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEffectIcon.TabIndex = 11;
            this.pictureBoxEffectIcon.TabStop = false;
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.BackColor = System.Drawing.SystemColors.Window;
            this.searchBox.BackText = "Search Plugins";
            this.searchBox.BackTextColor = System.Drawing.Color.Gray;
            this.searchBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic);
            this.searchBox.ForeColor = System.Drawing.Color.Gray;
            this.searchBox.FrontTextColor = System.Drawing.Color.Black;
            this.searchBox.Location = new System.Drawing.Point(6, 19);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(266, 21);
            this.searchBox.TabIndex = 1;
            this.searchBox.Text = "Search Plugins";
            this.searchBox.SearchTextChanged += new System.EventHandler(this.SearchTextChanged);
            // 
            // buttonSelectEffect
            // 
            this.buttonSelectEffect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSelectEffect.Enabled = false;
            this.buttonSelectEffect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSelectEffect.Location = new System.Drawing.Point(6, 352);
            this.buttonSelectEffect.Name = "buttonSelectEffect";
            this.buttonSelectEffect.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectEffect.TabIndex = 5;
            this.buttonSelectEffect.Text = "Use Effect";
            this.buttonSelectEffect.UseVisualStyleBackColor = true;
            this.buttonSelectEffect.Click += new System.EventHandler(this.buttonSelectEffectClicked);
            // 
            // groupBoxConditions
            // 
            this.groupBoxConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConditions.Controls.Add(this.checkableGroupBoxAlpha);
            this.groupBoxConditions.Controls.Add(this.checkableGroupBoxValue);
            this.groupBoxConditions.Controls.Add(this.checkableGroupBoxSaturation);
            this.groupBoxConditions.Controls.Add(this.checkableGroupBoxHue);
            this.groupBoxConditions.Location = new System.Drawing.Point(296, 12);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Size = new System.Drawing.Size(311, 381);
            this.groupBoxConditions.TabIndex = 8;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Text = "Conditions";
            // 
            // checkableGroupBoxAlpha
            // 
            this.checkableGroupBoxAlpha.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.checkableGroupBoxAlpha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkableGroupBoxAlpha.Checked = true;
            this.checkableGroupBoxAlpha.Controls.Add(this.colorGradientMinMaxControlAlpha);
            this.checkableGroupBoxAlpha.Location = new System.Drawing.Point(6, 290);
            this.checkableGroupBoxAlpha.Name = "checkableGroupBoxAlpha";
            this.checkableGroupBoxAlpha.Size = new System.Drawing.Size(299, 85);
            this.checkableGroupBoxAlpha.TabIndex = 12;
            this.checkableGroupBoxAlpha.TabStop = false;
            this.checkableGroupBoxAlpha.Text = "Alpha";
            this.checkableGroupBoxAlpha.CheckedChanged += new System.EventHandler(this.AlphaCheckedChanged);
            // 
            // colorGradientMinMaxControlAlpha
            // 
            this.colorGradientMinMaxControlAlpha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colorGradientMinMaxControlAlpha.EnforceMinMax = true;
            this.colorGradientMinMaxControlAlpha.GradientType = DraleLia.Common.UI.GradientType.Normal;
            this.colorGradientMinMaxControlAlpha.Increment = 15;
            this.colorGradientMinMaxControlAlpha.Location = new System.Drawing.Point(6, 18);
            this.colorGradientMinMaxControlAlpha.MaxColor = System.Drawing.Color.Black;
            this.colorGradientMinMaxControlAlpha.Maximum = 255;
            this.colorGradientMinMaxControlAlpha.MaximumSize = new System.Drawing.Size(10000000, 65);
            this.colorGradientMinMaxControlAlpha.MaxValue = 255;
            this.colorGradientMinMaxControlAlpha.MinColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorGradientMinMaxControlAlpha.Minimum = 0;
            this.colorGradientMinMaxControlAlpha.MinimumSize = new System.Drawing.Size(0, 65);
            this.colorGradientMinMaxControlAlpha.MinValue = 0;
            this.colorGradientMinMaxControlAlpha.Name = "colorGradientMinMaxControlAlpha";
            this.colorGradientMinMaxControlAlpha.Size = new System.Drawing.Size(287, 65);
            this.colorGradientMinMaxControlAlpha.TabIndex = 13;
            this.colorGradientMinMaxControlAlpha.MaxValueChanged += new System.EventHandler(this.AlphaControlChanged);
            this.colorGradientMinMaxControlAlpha.MinValueChanged += new System.EventHandler(this.AlphaControlChanged);
            // 
            // checkableGroupBoxValue
            // 
            this.checkableGroupBoxValue.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.checkableGroupBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkableGroupBoxValue.Checked = true;
            this.checkableGroupBoxValue.Controls.Add(this.colorGradientMinMaxControlValue);
            this.checkableGroupBoxValue.Location = new System.Drawing.Point(6, 199);
            this.checkableGroupBoxValue.Name = "checkableGroupBoxValue";
            this.checkableGroupBoxValue.Size = new System.Drawing.Size(299, 85);
            this.checkableGroupBoxValue.TabIndex = 10;
            this.checkableGroupBoxValue.TabStop = false;
            this.checkableGroupBoxValue.Text = "Value";
            this.checkableGroupBoxValue.CheckedChanged += new System.EventHandler(this.ValueCheckedChanged);
            // 
            // colorGradientMinMaxControlValue
            // 
            this.colorGradientMinMaxControlValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colorGradientMinMaxControlValue.EnforceMinMax = true;
            this.colorGradientMinMaxControlValue.GradientType = DraleLia.Common.UI.GradientType.Normal;
            this.colorGradientMinMaxControlValue.Increment = 5;
            this.colorGradientMinMaxControlValue.Location = new System.Drawing.Point(6, 18);
            this.colorGradientMinMaxControlValue.MaxColor = System.Drawing.Color.White;
            this.colorGradientMinMaxControlValue.Maximum = 100;
            this.colorGradientMinMaxControlValue.MaximumSize = new System.Drawing.Size(10000000, 65);
            this.colorGradientMinMaxControlValue.MaxValue = 100;
            this.colorGradientMinMaxControlValue.MinColor = System.Drawing.Color.Black;
            this.colorGradientMinMaxControlValue.Minimum = 0;
            this.colorGradientMinMaxControlValue.MinimumSize = new System.Drawing.Size(0, 65);
            this.colorGradientMinMaxControlValue.MinValue = 0;
            this.colorGradientMinMaxControlValue.Name = "colorGradientMinMaxControlValue";
            this.colorGradientMinMaxControlValue.Size = new System.Drawing.Size(287, 65);
            this.colorGradientMinMaxControlValue.TabIndex = 11;
            this.colorGradientMinMaxControlValue.MaxValueChanged += new System.EventHandler(this.ValueControlChanged);
            this.colorGradientMinMaxControlValue.MinValueChanged += new System.EventHandler(this.ValueControlChanged);
            // 
            // checkableGroupBoxSaturation
            // 
            this.checkableGroupBoxSaturation.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.checkableGroupBoxSaturation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkableGroupBoxSaturation.Checked = true;
            this.checkableGroupBoxSaturation.Controls.Add(this.colorGradientMinMaxControlSaturation);
            this.checkableGroupBoxSaturation.Location = new System.Drawing.Point(6, 108);
            this.checkableGroupBoxSaturation.Name = "checkableGroupBoxSaturation";
            this.checkableGroupBoxSaturation.Size = new System.Drawing.Size(299, 85);
            this.checkableGroupBoxSaturation.TabIndex = 8;
            this.checkableGroupBoxSaturation.TabStop = false;
            this.checkableGroupBoxSaturation.Text = "Saturation";
            this.checkableGroupBoxSaturation.CheckedChanged += new System.EventHandler(this.SaturationCheckedChanged);
            // 
            // colorGradientMinMaxControlSaturation
            // 
            this.colorGradientMinMaxControlSaturation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colorGradientMinMaxControlSaturation.EnforceMinMax = true;
            this.colorGradientMinMaxControlSaturation.GradientType = DraleLia.Common.UI.GradientType.Normal;
            this.colorGradientMinMaxControlSaturation.Increment = 5;
            this.colorGradientMinMaxControlSaturation.Location = new System.Drawing.Point(6, 18);
            this.colorGradientMinMaxControlSaturation.MaxColor = System.Drawing.Color.Red;
            this.colorGradientMinMaxControlSaturation.Maximum = 100;
            this.colorGradientMinMaxControlSaturation.MaximumSize = new System.Drawing.Size(10000000, 65);
            this.colorGradientMinMaxControlSaturation.MaxValue = 100;
            this.colorGradientMinMaxControlSaturation.MinColor = System.Drawing.Color.White;
            this.colorGradientMinMaxControlSaturation.Minimum = 0;
            this.colorGradientMinMaxControlSaturation.MinimumSize = new System.Drawing.Size(0, 65);
            this.colorGradientMinMaxControlSaturation.MinValue = 0;
            this.colorGradientMinMaxControlSaturation.Name = "colorGradientMinMaxControlSaturation";
            this.colorGradientMinMaxControlSaturation.Size = new System.Drawing.Size(287, 65);
            this.colorGradientMinMaxControlSaturation.TabIndex = 9;
            this.colorGradientMinMaxControlSaturation.MaxValueChanged += new System.EventHandler(this.SaturationControlChanged);
            this.colorGradientMinMaxControlSaturation.MinValueChanged += new System.EventHandler(this.SaturationControlChanged);
            // 
            // checkableGroupBoxHue
            // 
            this.checkableGroupBoxHue.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.checkableGroupBoxHue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkableGroupBoxHue.Checked = true;
            this.checkableGroupBoxHue.Controls.Add(this.colorGradientMinMaxControlHue);
            this.checkableGroupBoxHue.Location = new System.Drawing.Point(6, 19);
            this.checkableGroupBoxHue.Name = "checkableGroupBoxHue";
            this.checkableGroupBoxHue.Size = new System.Drawing.Size(299, 85);
            this.checkableGroupBoxHue.TabIndex = 6;
            this.checkableGroupBoxHue.TabStop = false;
            this.checkableGroupBoxHue.Text = "Hue";
            this.checkableGroupBoxHue.CheckedChanged += new System.EventHandler(this.HueCheckedChanged);
            // 
            // colorGradientMinMaxControlHue
            // 
            this.colorGradientMinMaxControlHue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.colorGradientMinMaxControlHue.EnforceMinMax = false;
            this.colorGradientMinMaxControlHue.GradientType = DraleLia.Common.UI.GradientType.Hue;
            this.colorGradientMinMaxControlHue.Increment = 15;
            this.colorGradientMinMaxControlHue.Location = new System.Drawing.Point(6, 18);
            this.colorGradientMinMaxControlHue.MaxColor = System.Drawing.Color.Black;
            this.colorGradientMinMaxControlHue.Maximum = 360;
            this.colorGradientMinMaxControlHue.MaximumSize = new System.Drawing.Size(10000000, 65);
            this.colorGradientMinMaxControlHue.MaxValue = 360;
            this.colorGradientMinMaxControlHue.MinColor = System.Drawing.Color.Black;
            this.colorGradientMinMaxControlHue.Minimum = 0;
            this.colorGradientMinMaxControlHue.MinimumSize = new System.Drawing.Size(0, 65);
            this.colorGradientMinMaxControlHue.MinValue = 0;
            this.colorGradientMinMaxControlHue.Name = "colorGradientMinMaxControlHue";
            this.colorGradientMinMaxControlHue.Size = new System.Drawing.Size(287, 65);
            this.colorGradientMinMaxControlHue.TabIndex = 7;
            this.colorGradientMinMaxControlHue.MaxValueChanged += new System.EventHandler(this.HueControlChenged);
            this.colorGradientMinMaxControlHue.MinValueChanged += new System.EventHandler(this.HueControlChenged);
            // 
            // EffectsLabConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(619, 434);
            this.Controls.Add(this.groupBoxConditions);
            this.Controls.Add(this.groupBoxEffects);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "EffectsLabConfigDialog";
            this.Text = "Effects Lab";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.groupBoxEffects, 0);
            this.Controls.SetChildIndex(this.groupBoxConditions, 0);
            this.groupBoxEffects.ResumeLayout(false);
            this.groupBoxEffects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEffectIcon)).EndInit();
            this.groupBoxConditions.ResumeLayout(false);
            this.checkableGroupBoxAlpha.ResumeLayout(false);
            this.checkableGroupBoxAlpha.PerformLayout();
            this.checkableGroupBoxValue.ResumeLayout(false);
            this.checkableGroupBoxValue.PerformLayout();
            this.checkableGroupBoxSaturation.ResumeLayout(false);
            this.checkableGroupBoxSaturation.PerformLayout();
            this.checkableGroupBoxHue.ResumeLayout(false);
            this.checkableGroupBoxHue.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Config Token's Setters/Getters

        /// <summary>
        /// Sets the starting state: no effect and no child token, with all four conditions on and
        /// spanning their full ranges.
        /// </summary>
        protected override void InitialInitToken()
        {
            this.theEffectToken = new EffectsLabConfigToken();
            ((EffectsLabConfigToken)(this.EffectToken)).effect = null;
            ((EffectsLabConfigToken)(this.EffectToken)).token = null;

            ((EffectsLabConfigToken)(this.EffectToken)).useHue = true;
            ((EffectsLabConfigToken)(this.EffectToken)).minHue = 0;
            ((EffectsLabConfigToken)(this.EffectToken)).maxHue = 360;

            ((EffectsLabConfigToken)(this.EffectToken)).useSaturation = true;
            ((EffectsLabConfigToken)(this.EffectToken)).minSaturation = 0;
            ((EffectsLabConfigToken)(this.EffectToken)).maxSaturation = 100;

            ((EffectsLabConfigToken)(this.EffectToken)).useValue = true;
            ((EffectsLabConfigToken)(this.EffectToken)).minValue = 0;
            ((EffectsLabConfigToken)(this.EffectToken)).maxValue = 100;

            ((EffectsLabConfigToken)(this.EffectToken)).useAlpha = true;
            ((EffectsLabConfigToken)(this.EffectToken)).minAlpha = 0;
            ((EffectsLabConfigToken)(this.EffectToken)).maxAlpha = 255;
        }

        /// <summary>
        /// Reads each control's current state, so the token stores whatever the controls show when
        /// it runs. The effect and child token come from the fields that Use Effect and
        /// DialogTokenChanged keep up to date.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            ((EffectsLabConfigToken)(this.EffectToken)).effect = effect;
            ((EffectsLabConfigToken)(this.EffectToken)).token = token;

            EffectsLabConfigToken theToken = (EffectsLabConfigToken)(this.EffectToken);

            theToken.useHue = this.checkableGroupBoxHue.Checked;
            theToken.minHue = this.colorGradientMinMaxControlHue.MinValue;
            theToken.maxHue = this.colorGradientMinMaxControlHue.MaxValue;

            theToken.useSaturation = this.checkableGroupBoxSaturation.Checked;
            theToken.minSaturation = this.colorGradientMinMaxControlSaturation.MinValue;
            theToken.maxSaturation = this.colorGradientMinMaxControlSaturation.MaxValue;

            theToken.useValue = this.checkableGroupBoxValue.Checked;
            theToken.minValue = this.colorGradientMinMaxControlValue.MinValue;
            theToken.maxValue = this.colorGradientMinMaxControlValue.MaxValue;

            theToken.useAlpha = this.checkableGroupBoxAlpha.Checked;
            theToken.minAlpha = this.colorGradientMinMaxControlAlpha.MinValue;
            theToken.maxAlpha = this.colorGradientMinMaxControlAlpha.MaxValue;
        }

        /// <summary>
        /// Restores only the fields and the condition controls; the tree selection, the name label
        /// and the icon keep their current state.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            EffectsLabConfigToken theEffectToken = (EffectsLabConfigToken)effectToken;

            this.token = theEffectToken.token;
            this.effect = theEffectToken.effect;

            this.checkableGroupBoxHue.Checked = theEffectToken.useHue;
            this.colorGradientMinMaxControlHue.MinValue = theEffectToken.minHue;
            this.colorGradientMinMaxControlHue.MaxValue = theEffectToken.maxHue;

            this.checkableGroupBoxSaturation.Checked = theEffectToken.useSaturation;
            this.colorGradientMinMaxControlSaturation.MinValue = theEffectToken.minSaturation;
            this.colorGradientMinMaxControlSaturation.MaxValue = theEffectToken.maxSaturation;

            this.checkableGroupBoxValue.Checked = theEffectToken.useValue;
            this.colorGradientMinMaxControlValue.MinValue = theEffectToken.minValue;
            this.colorGradientMinMaxControlValue.MaxValue = theEffectToken.maxValue;

            this.checkableGroupBoxAlpha.Checked = theEffectToken.useAlpha;
            this.colorGradientMinMaxControlAlpha.MinValue = theEffectToken.minAlpha;
            this.colorGradientMinMaxControlAlpha.MaxValue = theEffectToken.maxAlpha;
        }

        /// <summary>
        /// Closing this dialog also closes any open child dialog; this runs after the base
        /// handling.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (dialog != null)
            {
                dialog.Close();
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// The final token update happens before OK is set and the dialog closes, so the caller
        /// sees the latest control state.
        /// </summary>
        private void buttonOKClicked(object sender, EventArgs e)
        {
            this.FinishTokenUpdate();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// No token update happens here; the Cancel result comes from the button's DialogResult
        /// property set in the designer.
        /// </summary>
        private void buttonCancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Makes a new instance of the selected node's effect type, so the tree's instance is never
        /// reused. It passes on this dialog's environment parameters, and for a configurable effect
        /// it opens that effect's dialog modeless. Any failure clears effect and token and shows
        /// the exception's message and stack trace.
        /// </summary>
        private void buttonSelectEffectClicked(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedNode throws here and is handled by the catch below.
                Type effectType = treeView.SelectedNode.Tag.GetType();

                effect = (Effect)effectType.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });

                effect.EnvironmentParameters = this.Effect.EnvironmentParameters;

                if (effect.CheckForEffectFlags(EffectFlags.Configurable))
                {
                    dialog = effect.CreateConfigDialog();
                    // The chosen effect starts with its own dialog's first token, not the token of
                    // an effect chosen before.
                    token = dialog.EffectToken;

                    // TopMost keeps the child dialog above this one while both are open.
                    dialog.TopMost = true;

                    // The child dialog works on the same source surface and selection as this
                    // dialog.
                    dialog.EffectSourceSurface = this.EffectSourceSurface;
                    dialog.Selection = this.Selection;
                    dialog.Effect = effect;

                    ((Form)dialog).Text = effect.Name;

                    if (effect.Image != null)
                    {
                        dialog.Icon = Utility.ImageToIcon(effect.Image, Utility.TransparentKey);
                    }
                    else
                    {
                        dialog.Icon = PluginResources.GetIcon("PluginIcon");
                    }

                    // Both handlers are attached before Show, so token changes and the close are
                    // caught from the start.
                    dialog.FormClosed += new FormClosedEventHandler(this.DialogClosed);
                    dialog.EffectTokenChanged += new EventHandler(this.DialogTokenChanged);
                    dialog.Show();

                    // This prevents a second child dialog from opening; DialogClosed re-enables
                    // the button.
                    this.buttonSelectEffect.Enabled = false;
                }
                else
                {
                    // A non-configurable effect has no dialog of its own and takes no token, so
                    // the token is updated now.
                    this.token = null;
                    this.FinishTokenUpdate();
                    this.dialog = null;
                }

                // The name and icon are updated for both configurable and non-configurable
                // effects, and only when no exception occurred.
                this.labelEffectName.Text = effect.Name;

                this.pictureBoxEffectIcon.Image = (effect.Image == null) ? PluginResources.GetImage("PluginIcon") : effect.Image;
            }
            catch (Exception ex)
            {
                effect = null;
                token = null;

                MessageBox.Show
                    (string.Format("{0}: \n {1}\n{2}",
                    PluginResources.GetString("Effects.EffectsLab.OpenPluginErrorDescription"), ex.Message, ex.StackTrace), 
                    PluginResources.GetString("Effects.EffectsLab.OpenPluginErrorTitle"),
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error
                    );
            }
        }

        /// <summary>
        /// Clears the child reference, re-enables Use Effect only if an effect node is still
        /// selected, and pushes the token again with the last child token copied.
        /// </summary>
        private void DialogClosed(object sender, FormClosedEventArgs e)
        {
            this.dialog = null;

            if (treeView.SelectedNode != null && treeView.SelectedNode.Tag is Effect)
            {
                this.buttonSelectEffect.Enabled = true;
            }
            else
            {
                this.buttonSelectEffect.Enabled = false;
            }

            this.FinishTokenUpdate();
        }

        /// <summary>
        /// Copies the child's current token and pushes it at once, so this dialog's token follows
        /// the child's settings as they change.
        /// </summary>
        private void DialogTokenChanged(object sender, EventArgs e)
        {
            this.token = this.dialog.EffectToken;
            this.FinishTokenUpdate();
        }

        /// <summary>
        /// The button is enabled only when an effect node is selected and no child dialog is open.
        /// Folder nodes have a null Tag, so the `is` test is false for them, and any exception
        /// disables the button.
        /// </summary>
        private void TreeViewSelectionChanged(object sender, TreeViewEventArgs e)
        {
            try
            {
                if ((treeView.SelectedNode.Tag is Effect) && (this.dialog == null))
                {
                    this.buttonSelectEffect.Enabled = true;
                }
                else
                {
                    this.buttonSelectEffect.Enabled = false;
                }
            }
            catch (Exception)
            {
                this.buttonSelectEffect.Enabled = false;
            }
        }

        private void SearchTextChanged(object sender, EventArgs e)
        {
            // Every change to the search text rebuilds the tree from the full list.
            this.LoadEffects(this.searchBox.Text);
        }

        private void NodeExpanded(object sender, TreeViewEventArgs e)
        {
            // AfterExpand fires only for nodes with children, that is folders and branches, which
            // switch to the open-folder image, index 2.
            e.Node.ImageIndex = 2;
        }

        private void NodeCollapsed(object sender, TreeViewEventArgs e)
        {
            // A collapsed folder switches back to the closed-folder image, index 1.
            e.Node.ImageIndex = 1;
        }

        /// <summary>
        /// All eight condition handlers push the token immediately, so every checkbox toggle and
        /// range move reaches the token without waiting for OK.
        /// </summary>
        private void HueCheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void HueControlChenged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void SaturationCheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void SaturationControlChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void ValueCheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void ValueControlChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void AlphaCheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void AlphaControlChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }
        #endregion
    }
#pragma warning restore 612
}
