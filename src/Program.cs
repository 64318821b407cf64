/*
 * Starts the Windows Forms application with FrmMain as its main window. It also holds two
 * recursive routines that mirror a local folder tree into a SharePoint document library, under the
 * folder named by the DirPathWeb app setting. CreateDirectories creates the library folders and
 * marks each one approved, and UploadFiles copies the files into them. Both walk subdirectories
 * depth-first, pass the web-relative folder path down as rootFolderPath, and add to a shared ref
 * counter.
 */
using System;
using System.Windows.Forms;
using Microsoft.SharePoint;
using System.IO;
using Microsoft.SharePoint.Taxonomy;
using System.Configuration;

namespace Seltavex.SharePoint.BulkDocUpdate
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Only files inside subdirectories of dirPath are uploaded, never files sitting directly
        /// in dirPath. For C:\Docs holding A\x.doc and A\B\y.doc, x goes to the library
        /// URL/DirPathWeb/A/x.doc, and the recursive call with root A sends y to .../A/B/y.doc.
        /// icount rises once per file.
        /// </summary>
        private static void UploadFiles(string dirPath, string rootFolderPath, SPDocumentLibrary spDocLib, SPSite spSite, SPWeb spWeb,
        ref int icount)
        {
            string name = string.Empty;
            string[] nTemp = null;
            string[] dirNames;
            string newDirName = string.Empty;
            string spAbsoluteUrl = string.Empty;
            string spDocLibraryUrl = string.Empty;
            string dirPath_Web = ConfigurationSettings.AppSettings["DirPathWeb"];

            string[] dirs = System.IO.Directory.GetDirectories(dirPath);
            foreach (string dir in dirs)
            {
                // The last segment of the local path is the folder's leaf name, which becomes the
                // web folder name.
                dirNames = dir.Split('\\');
                newDirName = dirNames[dirNames.Length - 1];

                if (!string.IsNullOrEmpty(rootFolderPath))
                    newDirName = rootFolderPath + "/" + newDirName;

                string[] files = System.IO.Directory.GetFiles(dir);
                foreach (string file in files)
                {
                    nTemp = file.Split('\\');
                    name = nTemp[nTemp.Length - 1];
                    FileStream filestream = System.IO.File.OpenRead(file);
                    spDocLibraryUrl = spDocLib.RootFolder.ServerRelativeUrl;
                    spAbsoluteUrl = spSite.MakeFullUrl(spDocLibraryUrl);
                    SPFile spFile = spWeb.Files.Add(spAbsoluteUrl + "/" + dirPath_Web + "/" + newDirName + "/" + name, filestream);
                    filestream.Dispose();

                    // Any failure in check-in, publish or approve is ignored, so the file is still
                    // saved and counted.
                    try
                    {
                        spFile.CheckIn("Checked In");
                        spFile.Publish("Published");
                        spFile.Approve("Approve");
                    }
                    catch { }
                    spFile.Update();
                    spWeb.Update();
                    icount++;
                }
                UploadFiles(dir, newDirName, spDocLib, spSite, spWeb, ref icount);
            }
        }



        /// <summary>
        /// Each folder is created before the recursive call, so its child folders have a parent to
        /// be added under. icount rises once per folder.
        /// </summary>
        private static void CreateDirectories(string dirPath, string rootFolderPath, SPDocumentLibrary spDocLib, SPSite spSite, SPWeb spWeb,
        ref int icount)
        {
            string name = string.Empty;
            string[] dirNames;
            string spAbsoluteUrl = string.Empty;
            string spDocLibraryUrl = string.Empty;
            string dirPath_Web = ConfigurationSettings.AppSettings["DirPathWeb"];

            string[] dirs = System.IO.Directory.GetDirectories(dirPath);

            foreach (string dir in dirs)
            {
                spDocLibraryUrl = spDocLib.RootFolder.ServerRelativeUrl;
                spAbsoluteUrl = spSite.MakeFullUrl(spDocLibraryUrl);
                dirNames = dir.Split('\\');
                name = dirNames[dirNames.Length - 1];

                if (!string.IsNullOrEmpty(rootFolderPath))
                    name = rootFolderPath + "/" + name;
                SPFolder spFolder = spWeb.Folders.Add(spAbsoluteUrl + "/" + dirPath_Web + "/" + name);

                // The folder's list item is marked approved with a timestamped comment; then the
                // item, the folder and the web are saved.
                SPModerationInformation moderation = spFolder.Item.ModerationInformation;
                moderation.Comment = string.Format("This folder has been approved the {0}", DateTime.Now);
                moderation.Status = SPModerationStatusType.Approved;
                spFolder.Item.Update();
                spFolder.Update();
                spWeb.Update();
                Console.WriteLine("Created Directory : " + spAbsoluteUrl + "/" + name);
                icount++;
                CreateDirectories(dir, name, spDocLib, spSite, spWeb, ref icount);
            }
        }
    }
}
