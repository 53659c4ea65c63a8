using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LexunDesigns.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CookieMonster.Tests
{
    /// <summary>
    /// Each test gets a fresh USERPROFILE with an empty Cookies folder, and clean program files
    /// beside the test exe, where CookieHandler keeps them.
    /// </summary>
    public partial class CookieJobTests
    {
        readonly string Cookies;
        readonly string OK = Path.Combine(Application.StartupPath, "OKCookies.txt");
        readonly string QuarList = Path.Combine(Application.StartupPath, "QuarList.txt");
        readonly string Quar = Path.Combine(Application.StartupPath, "QuarantinedCookies");
        readonly string Snapshot = Path.Combine(Application.StartupPath, "AllCurrentCookies");

        public CookieJobTests()
        {
            string profile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Cookies = Path.Combine(profile, "Cookies");
            Directory.CreateDirectory(Cookies);
            Environment.SetEnvironmentVariable("USERPROFILE", profile);
            File.Delete(OK);
            File.Delete(QuarList);
            foreach (string dir in new[] { Quar, Snapshot })
            {
                if (Directory.Exists(dir)) { Directory.Delete(dir, true); }
            }
            Directory.CreateDirectory(Quar);
        }

        string Cookie(string name)
        {
            string path = Path.Combine(Cookies, name);
            File.WriteAllText(path, name);
            return path;
        }

        static string[] Sorted(ListBox LB)
        {
            return LB.Items.Cast<string>().OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        static void Select(ListBox LB, string item)
        {
            LB.SetSelected(LB.Items.IndexOf(item), true);
        }

        static void PressDelete(ListBox LB)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(LB, new object[] { new KeyEventArgs(Keys.Delete) });
        }

        [Fact]
        public void DisplayAllCookiesListsEachNameOnceAndMarksTheNotAllowed()
        {
            Cookie("user@site.com[1].txt");
            Cookie("user@site.com[2].txt");
            Cookie("user@ok.org[1].txt");
            Cookie("index.dat");
            File.WriteAllLines(OK, new[] { "ok.org" });
            var LB = new CurrentCookiesListBox();

            new CookieHandler().DisplayAllCookies(LB);

            Assert.Equal(new[] { "?  =>  site.com", "ok.org" }, Sorted(LB));
        }

        [Fact]
        public void DeleteInCurrentListQuarantinesTheSelectedCookie()
        {
            string gone = Cookie("user@site.com[1].txt");
            string kept = Cookie("user@keep.org[1].txt");
            File.WriteAllLines(OK, new[] { "site.com", "keep.org" });
            var LB = new CurrentCookiesListBox();
            new CookieHandler().DisplayAllCookies(LB);
            Select(LB, "site.com");

            PressDelete(LB);

            Assert.Equal("user@site.com[1].txt", File.ReadAllText(Path.Combine(Quar, "user@site.com[1].txt.LD.L")));
            Assert.Equal(new[] { "user@site.com[1].txt" }, File.ReadAllLines(QuarList));
            Assert.False(File.Exists(gone));
            Assert.True(File.Exists(kept));
            Assert.Equal(new[] { "keep.org" }, File.ReadAllLines(OK));
            Assert.Equal(new[] { "keep.org" }, Sorted(LB));
        }

        [Fact]
        public void DeleteInQuarantinedListRestoresTheCookie()
        {
            File.WriteAllText(Path.Combine(Quar, "user@site.com[1].txt.LD.L"), "data");
            File.WriteAllLines(QuarList, new[] { "user@site.com[1].txt" });
            var LB = new QuarantinedCookiesListBox();
            new CookieHandler().DisplayQuarantinedCookies(LB);
            Select(LB, "site.com");

            PressDelete(LB);

            Assert.Equal("data", File.ReadAllText(Path.Combine(Cookies, "user@site.com[1].txt")));
            Assert.Empty(Directory.GetFiles(Quar));
            Assert.Empty(File.ReadAllLines(QuarList));
            Assert.Empty(LB.Items);
        }

        [Fact]
        public void RemoveQuestionAllowsTheSelectedMarkedCookieOnce()
        {
            Cookie("user@site.com[1].txt");
            Cookie("user@site.com[2].txt");
            Cookie("user@other.org[1].txt");
            var LB = new CurrentCookiesListBox();
            var CH = new CookieHandler();
            CH.DisplayAllCookies(LB);
            Select(LB, "?  =>  site.com");

            CH.RemoveQuestion(LB);

            Assert.Equal(new[] { "site.com" }, File.ReadAllLines(OK));
            Assert.Equal(new[] { "?  =>  other.org", "site.com" }, Sorted(LB));
        }

        [Fact]
        public void SaveCookieStateWritesEachCurrentNameOnce()
        {
            Cookie("user@a.com[1].txt");
            Cookie("user@a.com[2].txt");
            Cookie("user@b.org[1].txt");
            File.WriteAllLines(OK, new[] { "b.org" });

            new CookieHandler().SaveCookieState(new CurrentCookiesListBox(), false);

            Assert.Equal(new[] { "a.com", "b.org" }, File.ReadAllLines(OK).OrderBy(s => s, StringComparer.Ordinal));
        }

        [Fact]
        public void CookieRemovedSinceTheSnapshotIsQuarantined()
        {
            Cookie("user@stay.org[1].txt");
            string gone = Cookie("user@gone.com[1].txt");
            Directory.CreateDirectory(Snapshot);
            foreach (string cookie in Directory.GetFiles(Cookies))
            {
                File.Copy(cookie, Path.Combine(Snapshot, Path.GetFileName(cookie)));
            }
            File.Delete(gone);

            var removed = new CookieHandler().CompareSavedCookieStateToCurrent();

            Assert.Equal(new[] { "user@gone.com[1].txt" }, removed.Cast<string>().Select(Path.GetFileName));
            Assert.True(File.Exists(Path.Combine(Quar, "user@gone.com[1].txt.LD.L")));
            Assert.False(Directory.Exists(Snapshot));
        }

        [Fact]
        public void DeleteCookieFilesDeletesReturnedCookiesAndCountsThem()
        {
            Directory.Delete(Quar, true);
            string back = Cookie("user@back.com[1].txt");
            string other = Cookie("user@other.org[1].txt");
            File.WriteAllLines(QuarList, new[] { "user@back.com[1].txt" });
            var label = new ldToolStripStatusLabel();

            new CookieHandler().DeleteCookieFiles(null, label);

            Assert.True(Directory.Exists(Quar));
            Assert.False(File.Exists(back));
            Assert.True(File.Exists(other));
            Assert.Equal("1", label.Text);
        }
    }
}
