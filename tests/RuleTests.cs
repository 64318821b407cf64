/*
 * Checks the rules the jobs depend on: the messages shown when the URL, library, folder or
 * documents are missing, and the single-value and multi-value behaviour of the term dialog. They
 * also cover the checks made before copying a column or row, and how uploads behave with options
 * off, with a failing file, after a second pick or reload, and for a web at the host's root. Each
 * test builds its own Site and drives the main form as JobTests does, reusing its SaveValues and
 * LoadValues.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace Seltavex.SharePoint.BulkDocUpdate.Tests
{
    /// <summary>The rules and checks that the jobs rest on.</summary>
    public class RuleTests : IDisposable
    {
        /// <summary>
        /// Both messages must match the program's text exactly, spaces and spelling included.
        /// </summary>
        const string BlankUrl = "Web Url can not be left blank!";
        const string NoLibrary = "Please select a document libray .";
        readonly Site site = new Site();

        public void Dispose()
        {
            site.Dispose();
        }

        FrmMain Form
        {
            get { return site.Form; }
        }

        [Fact]
        public void LoadDocLibraries_SaysWhenTheUrlIsBlankOrTheSiteHasNoDocumentLibrary()
        {
            // An empty URL box is checked before any site is opened.
            Assert.Equal(new[] { BlankUrl }, Ui.Answer(() => Ui.Click(Form, "btnDocLib"), Ui.Press("OK")));

            // A second site with no document library makes Load report that none was found.
            site.WriteSite("empty");
            Ui.Get<TextBox>(Form, "txtWebUrl").Text = "http://localhost/empty";
            Assert.Equal(new[] { "No document library found. Please check the web site!" }, Ui.Answer(() => Ui.Click(Form, "btnDocLib"), Ui.Press("OK")));
        }

        [Fact]
        public void SelectRootFolder_SaysWhatIsMissingAndBuildsNoGrid()
        {
            // Select Root Folder checks in order: the URL, then the library, then the folder. Each
            // check stops at its own message.
            Assert.Equal(new[] { BlankUrl }, Ui.Answer(() => Ui.Click(Form, "btnRootFld"), Ui.Press("OK")));
            Ui.Get<TextBox>(Form, "txtWebUrl").Text = Site.Url;
            Assert.Equal(new[] { NoLibrary }, Ui.Answer(() => Ui.Click(Form, "btnRootFld"), Ui.Press("OK")));

            site.LoadLibraries();
            // An empty folder path gives the folder message, and no columns are built.
            Ui.Get<FolderBrowserDialog>(Form, "fldDiag").SelectedPath = string.Empty;
            Assert.Equal(new[] { "Please select a Root Folder to Read Files From!" },
                         Ui.Answer(() => Ui.Click(Form, "btnRootFld"), Ui.Press("OK"), Ui.Press("OK")));
            Assert.Empty(site.Grid.Columns);
        }

        [Fact]
        public void TermDialog_SingleValueColumnKeepsOneBoxAndOffersNoAll()
        {
            site.Pick();
            bool allShown = true;

            // Region takes one value. Ticking North and then South leaves only South, and the All
            // box stays hidden.
            site.Choose("a.txt", "Region", Ui.Tick("North", "South").Then(f => allShown = Ui.Get<CheckBox>(f, "selAll").Visible).Then(Ui.Press("Ok")));

            Assert.False(allShown);
            Assert.Equal("South;", site.Row("a.txt").Cells["Region"].Value);
        }

        [Fact]
        public void TermDialog_AllChecksEveryTermOfAMultiValueColumn()
        {
            site.Pick();

            // All ticks every term of the multi-value Tags column.
            site.Choose("a.txt", "Tags", Ui.Tick("All").Then(Ui.Press("Ok")));

            Assert.Equal("A;B;", site.Row("a.txt").Cells["Tags"].Value);
        }

        [Fact]
        public void TermDialog_CancelChangesNothingAndTheColumnTemplateIsNeverEdited()
        {
            site.Pick();
            site.Choose("a.txt", "Tags", Ui.Tick("A").Then(Ui.Press("Ok")));

            // Cancel keeps the earlier A and drops the tick on B.
            site.Choose("a.txt", "Tags", Ui.Tick("B").Then(Ui.Press("Cancel")));

            DataGridViewCell cell = site.Row("a.txt").Cells["Tags"];
            Assert.Equal("A;", cell.Value);
            Assert.Equal(new[] { true, false }, ((CustomTermSet)cell.Tag).Terms.Select(t => t.IsSelected));
            // The column templates in customTermSetColl stay unselected, which shows that cells
            // edit their own copies.
            Assert.DoesNotContain(Ui.Get<System.Collections.Generic.List<CustomTermSet>>(Form, "customTermSetColl").SelectMany(s => s.Terms), t => t.IsSelected);
        }

        [Fact]
        public void CopyColumn_SaysWhenRowZerosCellWasNeverSet()
        {
            site.Pick();

            // Region of row zero was never set, so the copy is refused. The first message is the
            // confirmation answered Yes, and the second names column 2.
            string[] messages = site.ClickHeader(2, -1, Ui.Press("Yes"), Ui.Press("OK")).ToArray();

            Assert.StartsWith("Term Set value null for column = 2", messages[1]);
        }

        [Fact]
        public void CopyRow_SaysWhenATermColumnOfRowZeroIsNotSetAndChangesNothing()
        {
            site.Pick();
            // Only Region of row zero is set. Tags, column 3, is not, so the whole copy is
            // refused.
            site.Choose((string)site.Rows[0].Cells[0].Value, "Region", Ui.Tick("North").Then(Ui.Press("Ok")));

            string[] messages = site.ClickHeader(-1, 0, Ui.Press("Yes"), Ui.Press("OK")).ToArray();

            Assert.StartsWith("Metadata Term not set for column = 3 for first row.", messages[1]);
            // Row 1 keeps NotSet even in Region, so nothing is copied when one column fails.
            Assert.Equal("NotSet", site.Rows[1].Cells["Region"].Value);
        }

        [Fact]
        public void Upload_SaysWhatIsMissingAndUploadsNothing()
        {
            // Upload checks the URL, then the library, then whether any documents were picked. The
            // value file is never written on failure.
            Assert.Equal(new[] { BlankUrl }, Ui.Answer(() => Ui.Click(Form, "btnOk"), Ui.Press("OK")));
            Ui.Get<TextBox>(Form, "txtWebUrl").Text = Site.Url;
            Assert.Equal(new[] { NoLibrary }, Ui.Answer(() => Ui.Click(Form, "btnOk"), Ui.Press("OK")));
            site.LoadLibraries();
            Assert.Equal(new[] { "No documents selected. Please." }, Ui.Answer(() => Ui.Click(Form, "btnOk"), Ui.Press("OK")));

            Assert.False(File.Exists(Constants.PropertyValueFileName));
        }

        [Fact]
        public void Upload_WithBothOptionsUncheckedPutsFilesAtTheLibraryRootWithoutTerms()
        {
            site.Pick();
            site.Choose("a.txt", "Tags", Ui.Tick("A").Then(Ui.Press("Ok")));
            // With both options off, files go to the library root without folders, and no terms
            // are saved.
            Ui.Get<CheckBox>(Form, "chkCreateFolderDocLib").Checked = false;
            Ui.Get<CheckBox>(Form, "chkIncMtData").Checked = false;

            site.Upload();

            Assert.Equal(new[] { "a.txt", "b.txt" }, Directory.GetFiles(site.Library, "*.txt").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Empty(site.Terms("a.txt"));
        }

        [Fact]
        public void Upload_LogsAFailedFileAndGoesOnWithTheRest()
        {
            site.Pick();
            // a.txt is deleted after the grid was built, so only its upload fails.
            File.Delete(Path.Combine(site.Source, "a.txt"));

            site.Upload();

            // The log line names the file and its source folder, and b.txt is still uploaded.
            Assert.Contains("|FileName: a.txt, Path: " + site.Source + "|Error Encountered:", File.ReadAllText("Log.txt"));
            Assert.True(File.Exists(Path.Combine(site.Library, "Proj", "Sub", "b.txt")));
        }

        [Fact]
        public void Upload_SetsOnlyTheFirstSelectedTermOfASingleValueColumn()
        {
            site.Pick();
            string path = JobTests.SaveValues(site);
            XElement values = XElement.Load(path);
            // Marks every Region term except NorthEast as selected, so both North and South are
            // set for every item.
            foreach (XElement term in values.Elements("Items").Elements("TermSet").Where(t => (string)t.Attribute("Name") == "Region").Elements("Term"))
                term.SetAttributeValue("IsSelected", term.Value != "NorthEast");
            values.Save(path);
            site.Restart();
            JobTests.LoadValues(site, path);

            site.Upload();

            // Only North, the first selected term in the set's order, reaches the single-value
            // column.
            Assert.Equal("North", site.Terms("Proj/a.txt")["Region"]);
        }

        [Fact]
        public void SelectRootFolderAndSavePropertyMap_FindTheLibraryOfAWebAtTheHostsRoot()
        {
            File.Copy(Path.Combine(site.Root, "localhost", "test", "site.xml"), Path.Combine(site.Root, "localhost", "site.xml"));
            string path = Path.Combine(site.Root, "root.map");

            Assert.Empty(site.Pick("http://localhost"));
            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(Form, "createPropertyMapToolStripMenuItem").PerformClick(),
                      f =>
                      {
                          site.StartIn(f);
                          Ui.Get<TextBox>(f, "txtWebUrl").Text = "http://localhost";
                          Ui.Click(f, "btnDocLib");
                          Ui.Get<ComboBox>(f, "cmbdocLib").SelectedItem = "Docs";
                          Ui.Click(f, "btnSave");
                      },
                      Ui.FileName(path));

            Assert.Equal(4, site.Grid.Columns.Count);
            // The map saved through the dialog must equal the one written when the folder was
            // picked.
            Assert.Equal(File.ReadAllText(Constants.PropertyMapFileName), File.ReadAllText(path));
        }

        [Fact]
        public void SelectRootFolderAndUpload_UsedAgainInOneRunTakeOnlyTheNewFiles()
        {
            site.Pick();
            // A second pick from Sub in the same run.
            Ui.Get<FolderBrowserDialog>(Form, "fldDiag").SelectedPath = Path.Combine(site.Source, "Sub");
            Ui.Answer(() => Ui.Click(Form, "btnRootFld"), Ui.Press("OK"));

            // Only b.txt is listed, and the columns are not added a second time.
            Assert.Equal(new[] { "b.txt" }, site.Rows.Select(r => (string)r.Cells[0].Value));
            Assert.Equal(4, site.Grid.Columns.Count);
            Assert.Empty(site.Upload());
            site.Pick();
            Assert.Empty(site.Upload());

            // The first upload used Sub as its root and the second used the source folder, so
            // b.txt lands under both Sub and Proj/Sub without a logged error.
            Assert.True(File.Exists(Path.Combine(site.Library, "Sub", "b.txt")));
            Assert.True(File.Exists(Path.Combine(site.Library, "Proj", "Sub", "b.txt")));
            Assert.False(File.Exists("Log.txt"));
        }

        [Fact]
        public void LoadPropertyValues_TwiceWritesEachTermSetOnce()
        {
            site.Pick();
            string path = JobTests.SaveValues(site);
            site.Restart();
            JobTests.LoadValues(site, path);
            // Loading the same file twice must not double the term sets written at upload.
            JobTests.LoadValues(site, path);

            Assert.Empty(site.Upload());

            Assert.Equal(new[] { "Region", "Tags" }, XElement.Load(Constants.PropertyValueFileName).Elements("TermSet").Select(t => (string)t.Attribute("Name")));
        }

        [Fact]
        public void LoadPropertyMap_CancelInTheFolderDialogBuildsNoGrid()
        {
            // Pick writes the map file and Restart clears the form, so only the menu path below
            // can build a grid.
            site.Pick();
            site.Restart();

            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(Form, "propertyMapFileToolStripMenuItem").PerformClick(),
                      Ui.FileName(Path.GetFullPath(Constants.PropertyMapFileName)), Ui.Press("Cancel"));

            // Cancel in the folder dialog builds no columns.
            Assert.Empty(site.Grid.Columns);
        }

        [Fact]
        public void SavePropertyValues_SaysWhenNoLibraryIsSelectedAndWritesNothing()
        {
            // With no library selected, saving values shows the library message and nothing else.
            Assert.Equal(new[] { NoLibrary }, Ui.Answer(() => Ui.Get<ToolStripMenuItem>(Form, "createPropertyValueToolStripMenuItem").PerformClick()));

            Assert.False(Form.IsDisposed);
            // The main form stays open and the working directory gets no file.
            Assert.Empty(Directory.GetFiles(Environment.CurrentDirectory));
        }

        [Fact]
        public void SavePropertyMap_SaysWhenTheUrlIsBlankOrNoLibraryIsSelected()
        {
            string[] messages = Ui.Answer(() => Ui.Get<ToolStripMenuItem>(Form, "createPropertyMapToolStripMenuItem").PerformClick(),
                                          f =>
                                          {
                                              // Save with a blank URL, then with a URL but no
                                              // library, then Cancel. Each refused Save shows
                                              // exactly one message, in that order.
                                              Ui.Click(f, "btnSave");
                                              Ui.Get<TextBox>(f, "txtWebUrl").Text = Site.Url;
                                              Ui.Click(f, "btnSave");
                                              Ui.Click(f, "btnCancel");
                                          },
                                          Ui.Press("OK"), Ui.Press("OK")).ToArray();

            Assert.Equal(new[] { BlankUrl, NoLibrary }, messages);
        }
    }
}
