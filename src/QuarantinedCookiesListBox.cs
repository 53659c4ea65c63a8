/*
 * List box for quarantined cookies in which pressing Delete restores the selected sites to the
 * profile's Cookies folder through a new CookieHandler. The key is marked handled, and exceptions
 * are swallowed.
 */
using System;
using System.Windows.Forms;
using LexunDesigns.Controls;

namespace CookieMonster
{
    class QuarantinedCookiesListBox : ldListBox
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                    if (SelectedIndex != -1)
                    {
                        CookieHandler CH = new CookieHandler();
                        CH.UnQuarantineSelectedCookies(this);
                        base.DeleteSelectedItems();
                    }
                }

            }
            catch (Exception) { }
        }
    }
}
