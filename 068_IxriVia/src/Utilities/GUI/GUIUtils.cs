/*
 * WinForms helpers for menu text, ListView selection and finding a form in an array, plus a
 * parameterless delegate type.
 */
using System.Linq;
using System.Windows.Forms;

namespace IxriVia.Utilities.GUI
{
    public static class GUIUtils
    {
        /// <summary>
        /// Only the first ampersand is examined: "&amp;File" becomes "File", while "A&amp;&amp;B"
        /// stays as it is because its ampersand is doubled.
        /// </summary>
        public static string StripHoyKey(string text)
        {
            int index = text.IndexOf('&');
            if (index >= 0 && text[index + 1] != '&')
            {
                text = text.Remove(index, 1);
            }
            return text;
        }

        public static ListViewItem GetSelectedItem(this ListView listView)
        {
            // Returns null when nothing is selected, otherwise the first selected item.
            if (listView.SelectedItems.Count == 0)
            {
                return null;
            }
            else
            {
                return listView.SelectedItems[0];
            }
        }

        /// <summary>
        /// Focuses, selects and scrolls to the item; with null only FocusedItem is set, and items
        /// already selected stay selected.
        /// </summary>
        public static void SetSelectedItem(this ListView listView, ListViewItem item)
        {
            listView.FocusedItem = item;
            if (item != null)
            {
                item.Selected = true;
                item.EnsureVisible();
            }
        }

        public static void SetSelectedItem(this ListView listView, int itemIndex)
        {
            listView.SetSelectedItem(listView.Items[itemIndex]);
        }

        /// <summary>
        /// Compares by reference and returns -1 when the form is absent.
        /// </summary>
        public static int IndexOfFirst(this System.Windows.Forms.Form[] formList,
                                       System.Windows.Forms.Form form)
        {
            for (int i = 0; i < formList.Count(); i++)
            {
                if (formList[i] == form)
                {
                    return i;
                }
            }
            return -1;
        }

        public delegate void Method();
    }
}
