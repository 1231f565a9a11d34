using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Media;

namespace ImageShackUpload
{
    public partial class ConfigureSites : Form
    {
        public ConfigureSites()
        {
            InitializeComponent();
            this.profileConfigControl.SettingChanged +=new EventHandler(profileConfigControl_SettingChanged);
        }

        /// <summary>
        /// Set while a profile is being loaded into the editor, so that SettingChanged raised
        /// during the load is not written back to the list.
        /// </summary>
        bool LockSettingChangeEvent = false;
        void profileConfigControl_SettingChanged(object sender, EventArgs e)
        {
            if (LockSettingChangeEvent)
            {
                return;
            }
            if (this.profileList.SelectedIndex == -1)
            {
                return;
            }
            // Reassigning the item at the selected position stores the edited profile and makes
            // the list show its new name and method.
            this.profileList.Items[this.profileList.SelectedIndex] =
                this.profileConfigControl.WorkingProfile;
            this.profileList.Invalidate(); 
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves profiles in list order, so the order on screen becomes the saved order. Cancel
        /// closes without saving.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            ProfileCollection pa = new ProfileCollection ();
            foreach (object x in this.profileList.Items)
            {
                pa.Add ((Profile)x);
            }

            Profile.SaveProfileArray (pa);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ConfigureSites_Load(object sender, EventArgs e)
        {
            this.profileList.Items.Clear();
            // Reloads from storage every time the form opens, so edits that were not saved are
            // gone.
            this.profileList.Items.AddRange (Profile.LoadProfileArray ().ToArray ());
        }

        private void btnProfileAdd_Click(object sender, EventArgs e)
        {
            // The new profile is appended at the end with default values and is not selected.
            this.profileList.Items.Add (new Profile ());
        }

        /// <summary>
        /// Each item shows the name in bold with the method in gray beneath it. The name is red
        /// when no available method has that name.
        /// </summary>
        private void profileList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can fire for an empty list with an index of -1, and this return keeps the
            // list from being indexed then.
            if (this.profileList.Items.Count == 0)
            {
                return;
            }
            
            // Owner drawing paints over the old content, so the background is cleared first.
            e.Graphics.FillRectangle (new SolidBrush (this.profileList.BackColor), e.Bounds);

            Brush b = Brushes.Black;
            if (!Helpers.ProfileMethodExists ((Profile)this.profileList.Items [e.Index]))
            {
                b = Brushes.Red;
            }

            e.Graphics.DrawString (
                ((Profile)this.profileList.Items[e.Index]).Name,
                new Font (FontFamily.GenericSansSerif, 11, FontStyle.Bold),
                b,
                e.Bounds.Left + 2,
                e.Bounds.Top + 2);

            e.Graphics.DrawString(
                ((Profile)this.profileList.Items[e.Index]).Method,
                new Font (this.profileList.Font.FontFamily, 9, FontStyle.Regular),
                Brushes.DarkGray,
                e.Bounds.Left + 11,
                e.Bounds.Top + 17);

            // Selection is drawn as a translucent overlay: alpha 64 of 255 is about a quarter
            // opaque, with a highlight border on top.
            if ((e.State & DrawItemState.Selected) != 0)
            {
                Rectangle er = e.Bounds;
                // One pixel less in width and height keeps the border inside the item bounds.
                Rectangle rec = new Rectangle (er.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);

                e.Graphics.FillRectangle (new SolidBrush (Color.FromArgb (64, SystemColors.Highlight)), rec);

                e.Graphics.DrawRectangle (SystemPens.Highlight, rec);

            }
        }

        private void profileList_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Every item is 40 pixels high, which leaves room for the name at top+2 and the method
            // at top+17.
            e.ItemHeight = 40;
        }

        private void profileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LockSettingChangeEvent = true;
            if (this.profileList.SelectedIndex == -1)
            {
                this.profileEditPanel.Visible = false;
                this.profileConfigControl.WorkingProfile = new Profile ();
                return;
            }
            this.profileEditPanel.Visible = true;
            this.profileConfigControl.WorkingProfile = (Profile)this.profileList.Items[this.profileList.SelectedIndex];
            this.LockSettingChangeEvent = false;
        }

        /// <summary>
        /// The button sits in the edit panel, which is visible only while an item is selected, so
        /// SelectedIndex points at an item here.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.profileList.Items.RemoveAt(this.profileList.SelectedIndex);
        }

        /// <summary>
        /// Returns false and leaves the list untouched when it is empty or the target falls outside
        /// it. With 3 items, moving the last one down gives newIndex 3, and the call returns false.
        /// </summary>
        private bool MoveSelectedItem(int offset)
        {
            int oldIndex = this.profileList.SelectedIndex;
            int newIndex = this.profileList.SelectedIndex + offset;

            if (this.profileList.Items.Count == 0)
            {
                return false;
            }

            if (newIndex < 0)
            {
                return false;
            }

            if (newIndex > this.profileList.Items.Count - 1)
            {
                return false;
            }

            // Remove and then insert. For a move of one place this swaps the item with its
            // neighbour.
            object valueHolder = this.profileList.Items[oldIndex];
            this.profileList.Items.RemoveAt(oldIndex);
            this.profileList.Items.Insert(newIndex, valueHolder);

            // Reselecting keeps the moved profile selected and loads it into the editor again.
            this.profileList.SelectedIndex = newIndex;

            return true;
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (!this.MoveSelectedItem (-1))
            {
                SystemSounds.Beep.Play();
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (!this.MoveSelectedItem (1))
            {
                SystemSounds.Beep.Play();
            }
        }
    }
}
