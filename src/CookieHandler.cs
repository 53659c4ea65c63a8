/*
 * Manages browser cookie files in the profile's Cookies folder by sorting sites into allowed,
 * unapproved and quarantined sets that are kept on disk beside the application. ConvertCookie
 * reduces a cookie file name to its site, the part between '@' and '[', and the methods find a
 * site's files again with the pattern "@site[". Quarantining copies files into QuarantinedCookies
 * with a ".LD.L" suffix. UpdateQuarantineList then rewrites QuarList.txt and drops those sites
 * from OKCookies.txt, and a deletion pass removes every user cookie whose site is in QuarList.txt.
 * Most methods swallow exceptions, so a failure can leave files partly processed with no notice.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using LexunDesigns.Controls;
using LexunDesigns.Common;
using LexunDesigns.GetEnvVariables;

namespace CookieMonster
{
    public class CookieHandler
    {
        /// <summary>
        /// Full path of the profile's Cookies folder, ending in a backslash so that file names can
        /// be appended directly. It is set once in the constructor and read by every method that
        /// scans or deletes user cookies.
        /// </summary>
        string UserCookiePath;

        public CookieHandler()
        {
            ldGetEnvVariablesCls ENV = new ldGetEnvVariablesCls();
            // Built from the profile directory read as USERPROFILE. Nothing checks that the folder
            // exists, so a missing folder makes the later Directory.GetFiles calls fail inside
            // their own try blocks.
            UserCookiePath = ENV.USERPROFILE + @"\Cookies\";
        }

        public string GetUserCookiePath
        {
            get
            {
                return UserCookiePath;
            }
        }

        /// <summary>
        /// Copies every user cookie file of each selected site into QuarantinedCookies. It then
        /// removes the selected rows, refreshes QuarList.txt and OKCookies.txt, and deletes the
        /// originals. It returns at once when nothing is selected, and any failure shows a message
        /// box and skips the remaining steps.
        /// </summary>
        public void QuarantineSelectedCookies(ldListBox LB)
        {
            if (LB.SelectedIndices.Count == 0) { return; }
            try
            {
                string[] Cookies = Directory.GetFiles(UserCookiePath);

                for (int i = 0; i < LB.Items.Count; i++)
                {
                    if (LB.GetSelected(i))
                    {
                        string CookieToSearchFor;
                        foreach (string cookie in Cookies)
                        {
                            CookieToSearchFor = LB.Items[i].ToString();
                            // Rows for unapproved sites carry the "?  =>  " marker that
                            // DisplayAllCookies adds, and stripping it leaves the bare site name
                            // used in file names.
                            CookieToSearchFor = CookieToSearchFor.Replace("?  =>  ", "");
                            if (cookie.IndexOf(@"@" + CookieToSearchFor + "[") != -1)
                            {
                                // The ".LD.L" suffix marks quarantined copies, and
                                // UpdateQuarantineList and UnQuarantineSelectedCookies strip it
                                // again. An existing copy with the same name is overwritten.
                                File.Copy(cookie, Application.StartupPath + @"\QuarantinedCookies\"
                                         + Path.GetFileName(cookie) + ".LD.L", true);
                            }
                        }
                    }
                }
                LB.DeleteSelectedItems();
                // The order matters: QuarList.txt must be rebuilt from the quarantine folder
                // before the deletion pass, because that pass reads the list to decide which user
                // cookies to delete.
                UpdateQuarantineList();
                DeleteCookieFiles(null);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("The selected cookies could not be quarantined:" + "\n" + Ex.Message,
                    "Cookie Monster", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void UnQuarantineSelectedCookies(ldListBox LB)
        {
            if (LB.SelectedIndices.Count == 0) { return; }
            try
            {
                string[] Cookies = Directory.GetFiles(Application.StartupPath + @"\QuarantinedCookies\");

                for (int i = 0; i < LB.Items.Count; i++)
                {
                    if (LB.GetSelected(i))
                    {
                        foreach (string cookie in Cookies)
                        {
                            if (cookie.IndexOf(@"@" + LB.Items[i] + "[") != -1)
                            {
                                try
                                {
                                    string DelLD = cookie.Replace(".LD.L", "");
                                    File.Copy(cookie, UserCookiePath + Path.GetFileName(DelLD), true);
                                    // The quarantined copy is deleted only after the copy back
                                    // succeeds. A missing file is ignored, so the other matches
                                    // still go ahead.
                                    File.Delete(cookie);
                                }
                                catch (FileNotFoundException FNFEx) { }

                            }
                        }

                    }
                }
                LB.DeleteSelectedItems();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("The selected cookies could not be restored:" + "\n" + Ex.Message,
                    "Cookie Monster", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This runs even after a failure, so QuarList.txt is rebuilt from whatever is still in
            // the quarantine folder.
            UpdateQuarantineList();
        }
        /// <summary>
        /// Deletion pass used after quarantining: for every entry in QuarList.txt it finds that
        /// site's user cookie files and deletes them. When a label is passed, its number goes up
        /// once per matched file, whether or not the delete succeeds. Label text that is not a
        /// number throws outside the inner try and ends the whole pass.
        /// </summary>
        private void DeleteCookieFiles(Label CountLBL)
        {
            try
            {
                ArrayList QList = new ArrayList();
                ldCommon.ReadFromFile(Application.StartupPath + @"\QuarList.txt", ref QList, false);

                ArrayList CookieFiles;
                foreach (string Cookie in QList)
                {
                    CookieFiles = GetCookieFileNames(ConvertCookie(Cookie));
                    foreach (string CF in CookieFiles)
                    {
                        try
                        {
                            if (File.Exists(UserCookiePath + CF))
                            {
                                File.Delete(UserCookiePath + CF);
                            }
                        }
                        catch (Exception Ex) { }
                        if (CountLBL != null)
                        {
                            int Num = Convert.ToInt32(CountLBL.Text);
                            Num++;
                            CountLBL.Text = Num.ToString();
                        }
                    }
                }
            }
            catch (Exception Ex) { }

        }

        /// <summary>
        /// Runs the same deletion pass as the private overload, but first makes sure the quarantine
        /// folder exists. It counts matched files on the status label, starting at 1 when the text
        /// is empty. The count is updated before the delete inside one try, so label text that is
        /// not a number skips that file's delete.
        /// </summary>
        public void DeleteCookieFiles(Label CountLBL, ldToolStripStatusLabel PanelLBL)
        {
            if (!Directory.Exists(Application.StartupPath + @"\QuarantinedCookies"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\QuarantinedCookies");
            }

            try
            {
                ArrayList QList = new ArrayList();
                ldCommon.ReadFromFile(Application.StartupPath + @"\QuarList.txt", ref QList, false);

                ArrayList CookieFiles;
                foreach (string Cookie in QList)
                {
                    CookieFiles = GetCookieFileNames(ConvertCookie(Cookie));
                    foreach (string CF in CookieFiles)
                    {
                        try
                        {
                            int Num = PanelLBL.Text == "" ? 1 : Convert.ToInt32(PanelLBL.Text) + 1;
                            PanelLBL.Text = Num.ToString();
                            if (File.Exists(UserCookiePath + CF))
                            {
                                File.Delete(UserCookiePath + CF);
                            }
                        }
                        catch (Exception Ex) { }
                    }
                }
            }
            catch (Exception Ex) { }
        }

        /// <summary>
        /// Fills the list with the site name of each user cookie file. Sites in OKCookies.txt
        /// appear plain, and all others get the "?  =&gt;  " marker that QuarantineSelectedCookies
        /// and RemoveQuestion strip again. The list is cleared first, so a failure while reading
        /// leaves it partly filled.
        /// </summary>
        public void DisplayAllCookies(ldListBox LB)
        {
            try
            {

                LB.Items.Clear();
                string[] Cookies = Directory.GetFiles(UserCookiePath);

                ArrayList AllowedCookies = new ArrayList();
                ldCommon.ReadFromFile(Application.StartupPath + @"\OKCookies.txt", ref AllowedCookies, false);

                FileInfo FI;
                bool CookieIsAHit;

                foreach (string cookieFile in Cookies)
                {
                    FI = new FileInfo(cookieFile);
                    // index.dat is the only file in the folder that is left out of the list.
                    if (FI.Name != "index.dat")
                    {
                        CookieIsAHit = false;

                        string CookieToBeCompared = ConvertCookie(cookieFile);

                        foreach (string cookie in AllowedCookies)
                        {
                            string Ck = ConvertCookie(cookie);

                            if (CookieToBeCompared == Ck)
                            {
                                CookieIsAHit = true;
                                break;
                            }
                        }

                        if (CookieIsAHit)
                        {
                            LB.AddIfUnique(CookieToBeCompared);
                        }
                        else
                        {
                            LB.AddIfUnique("?  =>  " + CookieToBeCompared);
                        }
                    }
                }
            }
            catch (Exception Ex) { }
        }

        public void DisplayQuarantinedCookies(ldListBox LB)
        {
            try
            {
                LB.Items.Clear();
                string[] Cookies = Directory.GetFiles(Application.StartupPath + @"\QuarantinedCookies\");

                foreach (string cookieFile in Cookies)
                {
                    LB.AddIfUnique(ConvertCookie(cookieFile));
                }
            }
            catch (Exception Ex) { }
        }


        public string ConvertCookie(string CookieName)
        {
            try
            {
                CookieName = CookieName.Trim();
                int i = CookieName.IndexOf('@') + 1;
                CookieName = CookieName.Substring(i, CookieName.Length - i);
                i = CookieName.IndexOf('[');
                if (i != -1)
                {
                    CookieName = CookieName.Substring(0, i);
                }
            }
            catch (Exception Ex) { }

            return CookieName;
        }

        /// <summary>
        /// Returns the bare file names, not paths, in the Cookies folder that contain "@" +
        /// ShortCookieName + "[", so every file of one site matches. The list is empty when nothing
        /// matches or the folder can't be read.
        /// </summary>
        public ArrayList GetCookieFileNames(string ShortCookieName)
        {
            ArrayList CookieFiles = new ArrayList();
            try
            {
                string[] Cookies = Directory.GetFiles(UserCookiePath);

                FileInfo FI;
                foreach (string cookie in Cookies)
                {
                    FI = new FileInfo(cookie);
                    if (FI.Name.IndexOf("@" + ShortCookieName + "[") != -1)
                    {
                        CookieFiles.Add(FI.Name);
                    }
                }
            }
            catch (Exception Ex) { }

            return CookieFiles;
        }

        /// <summary>
        /// With PreSpyware set, it copies every user cookie into AllCurrentCookies and waits on a
        /// message box while the user runs an outside removal tool. It then quarantines whatever
        /// that tool deleted and lists those sites. Otherwise it records the site of every current
        /// cookie in OKCookies.txt as allowed.
        /// </summary>
        public void SaveCookieState(ldListBox LB, bool PreSpyware)
        {
            try
            {
                string[] Cookies = Directory.GetFiles(UserCookiePath);
                if (PreSpyware)
                {
                    if (!Directory.Exists(Application.StartupPath + @"\AllCurrentCookies"))
                    {
                        Directory.CreateDirectory(Application.StartupPath + @"\AllCurrentCookies");
                    }

                    foreach (string cookie in Cookies)
                    {
                        File.Copy(cookie, Application.StartupPath + @"\AllCurrentCookies\"
                                  + Path.GetFileName(cookie), true);
                    }
                    // The modal box is the pause point, so CompareSavedCookieStateToCurrent does
                    // not run until the user confirms the outside tool has finished.
                    MessageBox.Show("Run your spyware removal program and let it detect and remove unwanted cookies," + "\n" + "then click the OK button below when the spyware removal program has completed.",
                           "Cookie Monster", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    ArrayList QCookies = CompareSavedCookieStateToCurrent();
                    if (QCookies.Count == 0)
                    {
                        MessageBox.Show("The spyware removal program did not delete any cookies.", "Cookie Monster" +
                            " - No cookies Quarantined", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        foreach (string cookie in QCookies)
                        {
                            LB.AddIfUnique(ConvertCookie(cookie));
                        }
                        MessageBox.Show("The spyware removal program deleted " + QCookies.Count.ToString() + " cookies.",
                            "Cookie Monster" + " - " + QCookies.Count.ToString() + " cookies Quarantined",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    foreach (string cookie in Cookies)
                    {
                        // One line is written per file, so a site with several files is written
                        // several times; RemoveDupesFromOKCookies below collapses the repeats.
                        ldCommon.WriteToFile(Application.StartupPath + @"\OKCookies.txt", ConvertCookie(Path.GetFileName(cookie)), true, false);
                    }
                }
            }
            catch (Exception Ex) { }
            // These calls run even if the steps above threw. UpdateQuarantineList also drops from
            // OKCookies.txt any site that has quarantined files, so a site just recorded as
            // allowed can be removed again.
            RemoveDupesFromOKCookies();
            UpdateQuarantineList();
        }

        /// <summary>
        /// Finds the files in AllCurrentCookies whose names no longer exist in the Cookies folder.
        /// It copies each into QuarantinedCookies with the ".LD.L" suffix, returns their paths in
        /// the snapshot folder, and then deletes that folder. A failure, such as a missing
        /// quarantine folder, ends the loop and keeps the snapshot folder, and the paths gathered
        /// so far are still returned.
        /// </summary>
        public ArrayList CompareSavedCookieStateToCurrent()
        {
            ArrayList Changes = new ArrayList();
            try
            {
                string[] Cookies = Directory.GetFiles(UserCookiePath);
                string[] SavedCookies = Directory.GetFiles(Application.StartupPath + @"\AllCurrentCookies\");

                bool CookieIsStillPresent;
                foreach (string SavedCk in SavedCookies)
                {
                    CookieIsStillPresent = false;
                    foreach (string ck in Cookies)
                    {
                        // Names are compared exactly, so a site's cookie that now exists under
                        // another bracket index, such as [2] instead of [1], counts as removed.
                        if (Path.GetFileName(SavedCk) == Path.GetFileName(ck))
                        {
                            CookieIsStillPresent = true;
                            break;
                        }
                    }
                    if (!CookieIsStillPresent)
                    {
                        // Copy Cookie To Quar Dir
                        Changes.Add(SavedCk);
                        File.Copy(SavedCk, Application.StartupPath + @"\QuarantinedCookies\"
                                  + Path.GetFileName(SavedCk) + ".LD.L", true);
                    }
                }
                Directory.Delete(Application.StartupPath + @"\AllCurrentCookies", true);
            }
            catch (Exception Ex) { }
            return Changes;
        }

        /// <summary>
        /// Moves selected unapproved sites to the allowed list. For each selected row with the "?
        /// =&gt;  " marker, the site of every matching cookie file is written to OKCookies.txt, and
        /// the list is then rebuilt. Rows without the marker are ignored.
        /// </summary>
        public void RemoveQuestion(ldListBox LB)
        {
            ArrayList AllowedCookies = new ArrayList();
            try
            {
                for (int i = 0; i < LB.Items.Count; i++)
                {
                    if (LB.GetSelected(i))
                    {
                        string Cookie = LB.Items[i].ToString();
                        if (Cookie.IndexOf("?  =>  ") != -1)
                        {
                            Cookie = Cookie.Replace("?  =>  ", "");
                            ArrayList CookieFileNames = GetCookieFileNames(Cookie);

                            foreach (string CookieFileName in CookieFileNames)
                            {
                                // One entry is added per file, so a site with three files is added
                                // three times, and RemoveDupesFromOKCookies at the end keeps only
                                // one.
                                AllowedCookies.Add(ConvertCookie(CookieFileName));
                            }
                        }
                    }
                }
                ldCommon.WriteToFile(Application.StartupPath + @"\OKCookies.txt", ref AllowedCookies, true, false);
                // Rebuilding clears the list, so the current selection is lost and the approved
                // sites now show without the marker.
                DisplayAllCookies(LB);
            }
            catch (Exception Ex) { }
            RemoveDupesFromOKCookies();
        }

        /// <summary>
        /// Rewrites OKCookies.txt keeping the first copy of each line in its original order. The
        /// comparison is exact and case-sensitive, so Example.com and example.com both stay.
        /// </summary>
        private void RemoveDupesFromOKCookies()
        {
            try
            {
                ArrayList NewOK = new ArrayList();
                ArrayList OK = new ArrayList();
                ldCommon.ReadFromFile(Application.StartupPath + @"\OKCookies.txt", ref OK, false);

                bool IsDupe;
                foreach (string cookie in OK)
                {
                    IsDupe = false;
                    foreach (string NewCookie in NewOK)
                    {
                        if (NewCookie == cookie)
                        {
                            IsDupe = true;
                            break;
                        }
                    }
                    if (!IsDupe)
                    {
                        NewOK.Add(cookie);
                    }
                }

                ldCommon.WriteToFile(Application.StartupPath + @"\OKCookies.txt", ref NewOK, false, false);
            }
            catch (Exception Ex) { }
        }

        /// <summary>
        /// Rebuilds QuarList.txt from the quarantine folder, with one file name per quarantined
        /// copy and the ".LD.L" suffix removed, and then drops those sites from OKCookies.txt. The
        /// deletion passes and UpdateOKCookies both read this list.
        /// </summary>
        public void UpdateQuarantineList()
        {
            try
            {
                string[] Cookies = Directory.GetFiles(Application.StartupPath + @"\QuarantinedCookies\");
                ArrayList QuarCookies = new ArrayList();
                foreach (string Cookie in Cookies)
                {
                    QuarCookies.Add(Path.GetFileName(Cookie).Replace(".LD.L", ""));
                }
                ldCommon.WriteToFile(Application.StartupPath + @"\QuarList.txt", ref QuarCookies, false, false);

                UpdateOKCookies();
            }
            catch (Exception Ex) { }
        }

        private void UpdateOKCookies()
        {
            // Read in QuarList.txt
            // Read in OKCookies.txt as OKCookies.
            // Go through QuarList.txt removing from OKCookies.txt as we go.

            try
            {
                ArrayList NewOK = new ArrayList();

                ArrayList Quar = new ArrayList();
                ldCommon.ReadFromFile(Application.StartupPath + @"\QuarList.txt", ref Quar, false);

                ArrayList OK = new ArrayList();
                ldCommon.ReadFromFile(Application.StartupPath + @"\OKCookies.txt", ref OK, false);

                bool IsMatch;
                foreach (string okCookie in OK)
                {
                    IsMatch = false;
                    foreach (string quarCookie in Quar)
                    {
                        if (ConvertCookie(quarCookie) == okCookie)
                        {
                            IsMatch = true;
                            break;
                        }
                    }
                    if (!IsMatch)
                    {
                        NewOK.Add(okCookie);
                    }
                }

                ldCommon.WriteToFile(Application.StartupPath + @"\OKCookies.txt", ref NewOK, false, false);
            }
            catch (Exception Ex) { }
        }
    }
}
