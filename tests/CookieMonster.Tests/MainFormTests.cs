using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CookieMonster.Tests
{
    public partial class CookieJobTests
    {
        [Fact]
        public void ShowingTheWindowDeletesReturnedCookiesAndListsTheRest()
        {
            string back = Cookie("user@back.com[1].txt");
            Cookie("user@other.org[1].txt");
            File.WriteAllLines(QuarList, new[] { "user@back.com[1].txt" });

            using (var form = new MainForm())
            {
                form.Show();
                var status = (StatusStrip)form.Controls["StatusBar"];
                var current = (ListBox)form.Controls["CurrentLB"];

                Assert.False(File.Exists(back));
                Assert.Equal("1", status.Items["DeletedCountLBL"].Text);
                Assert.Equal(new[] { "?  =>  other.org" }, current.Items.Cast<string>());
            }
        }
    }
}
