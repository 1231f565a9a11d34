/*
 * Hooks the MDI client area of a form and hides its scroll bars each time Windows recalculates its
 * non-client area. The controller attaches once the parent form has a window handle, finds the
 * first MdiClient among the form's controls and subclasses its window with AssignHandle. When that
 * client's handle is destroyed the controller unhooks and releases it, and it attaches again only
 * when ParentForm is set again.
 */
using System;
using System.Windows.Forms;
using IxriVia.Win32;

namespace IxriVia.Utilities.GUI
{
    public class MdiClientController : NativeWindow
    {
        // internal fields
        Form parentForm;
        MdiClient mdiClient;
        /// <summary>
        /// Initialize a new MdiClientController
        /// </summary>
        public MdiClientController(Form parentForm)
        {
            this.ParentForm = parentForm;
        }
        /// <summary>
        /// Get/Set Parent form
        /// </summary>
        public Form ParentForm
        {
            // Unsubscribes from the previous form before switching; a null value leaves the
            // controller detached.
            set
            {
                if (parentForm != null)
                    parentForm.HandleCreated -= ParentFormHandleCreated;
                parentForm = value;
                if (parentForm == null)
                    return;
                if (parentForm.IsHandleCreated == true)
                    InitializeMdiClient();
                else
                    parentForm.HandleCreated += ParentFormHandleCreated;
            }
            get { return parentForm; }
        }
        /// <summary>
        /// Runs once: the handler removes itself, so a recreated form handle does not attach a
        /// second time.
        /// </summary>
        void ParentFormHandleCreated(Object Sender, EventArgs E)
        {
            this.parentForm.HandleCreated -= ParentFormHandleCreated;
            InitializeMdiClient();
        }
        /// <summary>
        /// Initializes the associated MdiClient
        /// </summary>
        void InitializeMdiClient()
        {
            // Unhooks the previous client first so its destroy event cannot release the handle
            // assigned next.
            if (mdiClient != null)
                mdiClient.HandleDestroyed -= MdiClientHandleDestroyed;
            if (parentForm == null)
                return;
            Control.ControlCollection cc = parentForm.Controls;
            // If the form holds no MdiClient, mdiClient ends null and no window is hooked.
            for (int i = 0; i < cc.Count; i++)
            {
                mdiClient = cc[i] as MdiClient;
                if (mdiClient != null)
                {
                    // A NativeWindow wraps one handle at a time, so any earlier one is released
                    // first; reading mdiClient.Handle creates the handle if it does not exist yet.
                    ReleaseHandle();
                    AssignHandle(mdiClient.Handle);
                    mdiClient.HandleDestroyed += MdiClientHandleDestroyed;
                    return;
                }
            }
        }
        void MdiClientHandleDestroyed(object sender, EventArgs e)
        {
            if (mdiClient != null)
            {
                mdiClient.HandleDestroyed -= MdiClientHandleDestroyed;
                mdiClient = null;
            }
            // Releasing here lets the window be destroyed without this subclass still attached.
            ReleaseHandle();
        }
        /// <param name="m">The Windows Message to process.</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // WM_NCCALCSIZE arrives whenever the window's frame is recalculated, such as on
                // resize; hiding both bars there (bShow 0) before default handling keeps them from
                // appearing.
                case Win32API.WM_NCCALCSIZE:
                    Win32API.ShowScrollBar(m.HWnd, Win32API.SB_BOTH, 0);
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
