// Stand-in for the maker's LexunDesigns.Controls: only the members CookieMonster calls.
using System.Windows.Forms;

namespace LexunDesigns.Controls
{
    public class ldListBox : ListBox
    {
        public void AddIfUnique(string item)
        {
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }

        public void DeleteSelectedItems()
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (GetSelected(i))
                {
                    Items.RemoveAt(i);
                }
            }
        }
    }

    public class ldToolStripStatusLabel : ToolStripStatusLabel
    {
    }
}
