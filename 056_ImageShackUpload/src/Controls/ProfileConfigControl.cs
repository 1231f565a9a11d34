using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ImageShackUpload.Controls
{
    /// <summary>
    /// Edits one profile: its name, upload method, whether it uses an account, and the account
    /// settings the method asks for (the public properties of its AccountSettingsType, stored under
    /// their [StorageName] or property name).
    /// </summary>
    public class ProfileConfigControl : UserControl
    {
        private LabelledStringInput nameInput;
        private ComboBox methodCombo;
        private CheckBox useAccountCheck;
        private Button getTokenButton;
        private FlowLayoutPanel accountPanel;
        private Profile workingProfile;
        /// <summary>
        /// Set while WorkingProfile fills the controls. The change handlers those controls fire
        /// then leave the profile alone and raise no SettingChanged.
        /// </summary>
        private bool loading;

        public ProfileConfigControl()
        {
            this.nameInput = new LabelledStringInput();
            this.methodCombo = new ComboBox();
            this.useAccountCheck = new CheckBox();
            this.getTokenButton = new Button();
            this.accountPanel = new FlowLayoutPanel();
            this.SuspendLayout();
            this.nameInput.Label = "Name";
            this.nameInput.Location = new System.Drawing.Point(3, 3);
            // The handler goes on the input's first TextBox, the control whose TextChanged fires
            // on typing. First() throws if the input holds no TextBox.
            this.nameInput.Controls.OfType<TextBox>().First().TextChanged += new EventHandler(setting_Changed);
            this.methodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.methodCombo.Location = new System.Drawing.Point(3, 35);
            this.methodCombo.Size = new System.Drawing.Size(200, 21);
            // The items are the method names, so SelectedItem is the same string that
            // Profile.Method stores.
            this.methodCombo.Items.AddRange(UploadMethod.AvailableMethods.Names.ToArray());
            this.methodCombo.SelectedIndexChanged += new EventHandler(methodCombo_SelectedIndexChanged);
            this.useAccountCheck.Text = "Use an account";
            this.useAccountCheck.Location = new System.Drawing.Point(3, 62);
            this.useAccountCheck.Size = new System.Drawing.Size(150, 22);
            this.useAccountCheck.CheckedChanged += new EventHandler(setting_Changed);
            this.getTokenButton.Text = "Get account...";
            this.getTokenButton.Location = new System.Drawing.Point(160, 61);
            this.getTokenButton.Size = new System.Drawing.Size(110, 23);
            this.getTokenButton.Click += new EventHandler(getTokenButton_Click);
            this.accountPanel.FlowDirection = FlowDirection.TopDown;
            this.accountPanel.WrapContents = false;
            this.accountPanel.AutoScroll = true;
            this.accountPanel.Location = new System.Drawing.Point(3, 90);
            this.accountPanel.Size = new System.Drawing.Size(340, 226);
            this.accountPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.nameInput);
            this.Controls.Add(this.methodCombo);
            this.Controls.Add(this.useAccountCheck);
            this.Controls.Add(this.getTokenButton);
            this.Controls.Add(this.accountPanel);
            this.Size = new System.Drawing.Size(346, 320);
            this.ResumeLayout(false);
        }

        public event EventHandler SettingChanged;

        /// <summary>
        /// The profile shown; edits change it in place and raise SettingChanged.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Profile WorkingProfile
        {
            get { return workingProfile; }
            set
            {
                // Setting the same profile again leaves the inputs as they are. A new value must
                // not be null, because its Name is read straight away.
                if (value == workingProfile)
                {
                    return;
                }
                workingProfile = value;
                // The handlers skip while loading is set. ShowAccountSettings then runs once for
                // the new method, after loading is cleared.
                loading = true;
                nameInput.Value = value.Name;
                methodCombo.SelectedItem = value.Method;
                useAccountCheck.Checked = value.UseAccount;
                loading = false;
                ShowAccountSettings();
            }
        }

        private UploadMethod SelectedMethod
        {
            get
            {
                // Null when Helpers.ProfileMethodExists rejects the profile. The account controls
                // are disabled in that case.
                if (!Helpers.ProfileMethodExists(workingProfile))
                {
                    return null;
                }
                return UploadMethod.AvailableMethods[workingProfile.Method];
            }
        }

        /// <summary>
        /// The key of a setting in the profile is the [StorageName] if the property has one, else
        /// the property name. A property can then be renamed without losing its stored value.
        /// </summary>
        private static string StorageName(PropertyInfo property)
        {
            StorageNameAttribute storage = (StorageNameAttribute)Attribute.GetCustomAttribute(property, typeof(StorageNameAttribute));
            return storage != null ? storage.StorageName : property.Name;
        }

        /// <summary>
        /// One input per account setting of the method; settings the profile lacks get the
        /// property's [DefaultValue], and settings of other methods are dropped.
        /// </summary>
        private void ShowAccountSettings()
        {
            // The inputs are rebuilt from scratch for the current method on every call.
            accountPanel.Controls.Clear();
            UploadMethod method = SelectedMethod;
            // The box can only be edited for a method that also takes guests. Getting an account
            // needs some method.
            useAccountCheck.Enabled = method != null && method.AllowsGuests;
            getTokenButton.Enabled = method != null;
            if (method == null)
            {
                return;
            }
            // A method without guest uploads always needs an account, so it is switched on in the
            // profile and in the box. Checking the box also runs setting_Changed, which raises
            // SettingChanged.
            if (!method.AllowsGuests)
            {
                workingProfile.UseAccount = true;
                useAccountCheck.Checked = true;
            }
            // The new list replaces the profile's list only after the loop. Stored values are
            // carried over into it.
            AccountSettingList settings = new AccountSettingList();
            foreach (PropertyInfo property in method.AccountSettingsType.GetProperties())
            {
                string name = StorageName(property);
                AccountSettingObj setting = workingProfile.AccountSettings.FirstOrDefault(s => s.Name == name);
                if (setting == null)
                {
                    DefaultValueAttribute defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
                    // The cast requires [DefaultValue] on an account setting to hold a string; any
                    // other type throws here.
                    setting = new AccountSettingObj(name, defaultValue != null ? (string)defaultValue.Value : "");
                }
                settings.Add(setting);

                LabelledStringInput input = new LabelledStringInput();
                input.Label = name;
                input.Value = setting.Value;
                PasswordPropertyTextAttribute password = (PasswordPropertyTextAttribute)Attribute.GetCustomAttribute(property, typeof(PasswordPropertyTextAttribute));
                TextBox box = input.Controls.OfType<TextBox>().First();
                // Only properties marked [PasswordPropertyText(true)] are masked.
                box.UseSystemPasswordChar = password != null && password.Password;
                // Each edit replaces the stored setting keyed by the input's label, which is the
                // storage name.
                box.TextChanged += (sender, e) =>
                {
                    workingProfile.AccountSettings[input.Label] = new AccountSettingObj(input.Label, input.Value);
                    OnSettingChanged();
                };
                accountPanel.Controls.Add(input);
            }
            // Replacing the list here drops the settings of other methods. The edit handlers above
            // index this new list.
            workingProfile.AccountSettings = settings;
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            // Events that fire while a profile is loading, or before any profile is set, are
            // ignored.
            if (loading || workingProfile == null)
            {
                return;
            }
            workingProfile.Name = nameInput.Value;
            workingProfile.UseAccount = useAccountCheck.Checked;
            OnSettingChanged();
        }

        private void methodCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while loading, because the WorkingProfile setter calls ShowAccountSettings
            // itself.
            if (loading || workingProfile == null || methodCombo.SelectedItem == null)
            {
                return;
            }
            workingProfile.Method = (string)methodCombo.SelectedItem;
            ShowAccountSettings();
            OnSettingChanged();
        }

        /// <summary>
        /// The method's way to get an account: null (it opened a page or said what to enter), an
        /// AccountSettingList (cancelled) or its settings object, whose values are filled in.
        /// </summary>
        private void getTokenButton_Click(object sender, EventArgs e)
        {
            object token = SelectedMethod.GetTokenMethod();
            if (token == null || token is AccountSettingList)
            {
                return;
            }
            // Each public property of the returned object becomes a setting under its storage
            // name, and a null value is stored as empty. A property that is not a string throws at
            // the cast.
            foreach (PropertyInfo property in token.GetType().GetProperties())
            {
                string name = StorageName(property);
                workingProfile.AccountSettings[name] = new AccountSettingObj(name, (string)property.GetValue(token, null) ?? "");
            }
            // A returned object means an account is used. The inputs are rebuilt afterwards so
            // they show the new values.
            workingProfile.UseAccount = true;
            useAccountCheck.Checked = true;
            ShowAccountSettings();
            OnSettingChanged();
        }

        private void OnSettingChanged()
        {
            if (SettingChanged != null)
            {
                SettingChanged(this, EventArgs.Empty);
            }
        }
    }
}
