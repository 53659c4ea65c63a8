/*
 * List box for current cookies in which pressing Delete quarantines the selected sites through a
 * new CookieHandler. The key is marked handled, and exceptions are swallowed.
 */
using System;
using System.Windows.Forms;
using LexunDesigns.Controls;

namespace CookieMonster
{
    class CurrentCookiesListBox : ldListBox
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
                        CH.QuarantineSelectedCookies(this);
                        base.DeleteSelectedItems();
                    }
                }

            }
            catch (Exception) { }
        }
    }
}
