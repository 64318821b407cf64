/*
 * Runs each job of the program from start to end against the Site fixture. Main window buttons and
 * menu items are clicked and their dialogs answered as a user would, and then the grid, the files
 * written and the library folder are checked. The site's Docs library has Region and Tags term
 * columns. The source folder holds a.txt at its top and b.txt in its Sub folder. SaveValues and
 * LoadValues are internal and static, so RuleTests can save a value file, edit it and load it
 * again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Xunit;

namespace Seltavex.SharePoint.BulkDocUpdate.Tests
{
    /// <summary>One test for each job of the program, as a user runs it.</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test and calls Dispose after it, so
        /// each test gets its own site and main form.
        /// </summary>
        readonly Site site = new Site();

        public void Dispose()
        {
            site.Dispose();
        }

        FrmMain Form
        {
            get { return site.Form; }
        }

        static string[] Names(IEnumerable<DataGridViewColumn> columns)
        {
            return columns.Select(c => c.Name).ToArray();
        }

        internal static string SaveValues(Site site)
        {
            // Saves the grid's values through the Create Property Value menu item into saved.val
            // in the site's root, and returns that path for LoadValues or for editing.
            string path = Path.Combine(site.Root, "saved.val");
            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(site.Form, "createPropertyValueToolStripMenuItem").PerformClick(), Ui.FileName(path));
            return path;
        }

        internal static void LoadValues(Site site, string path)
        {
            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(site.Form, "propertyValueFileToolStripMenuItem").PerformClick(), Ui.FileName(path));
        }

        [Fact]
        public void Start_OpensTheMainWindowWithBothOptionsChecked()
        {
            // The fixture's form is disposed first, so Application.OpenForms finds only the window
            // that Program.Main opens.
            Form.Dispose();
            FrmMain main = null;
            bool[] options = null;
            Timer timer = new Timer { Interval = 50 };
            // Polls every 50 ms on the UI thread until the window appears. It then records both
            // check boxes and closes the window, and the asserts below run after Main returns.
            timer.Tick += delegate
            {
                main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
                if (main == null)
                    return;
                // Stopped before Close, so the tick cannot run again while the window is closing.
                timer.Dispose();
                options = new[] { Ui.Get<CheckBox>(main, "chkIncMtData").Checked, Ui.Get<CheckBox>(main, "chkCreateFolderDocLib").Checked };
                main.Close();
            };
            timer.Start();
            // Main is not public, so it is found and invoked by reflection with an empty argument
            // array.
            typeof(FrmMain).Assembly.GetType("Seltavex.SharePoint.BulkDocUpdate.Program")
                           .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });

            Assert.StartsWith("DocMetaMan - Bulk document Upload", main.Text);
            Assert.Equal(new[] { true, true }, options);
        }

        [Fact]
        public void LoadDocLibraries_ListsOnlyTheSitesDocumentLibraries()
        {
            Ui.Get<TextBox>(Form, "txtWebUrl").Text = Site.Url;

            // No message box may appear, and only Docs is offered; any other list of the site must
            // be left out.
            Assert.Empty(Ui.Answer(() => Ui.Click(Form, "btnDocLib")));
            Assert.Equal(new object[] { "Docs" }, Ui.Get<ComboBox>(Form, "cmbdocLib").Items.Cast<object>());
        }

        [Fact]
        public void SelectRootFolder_WritesTheMapAndBuildsColumnsAndARowPerFile()
        {
            // Picking the root folder must also write the property map into the working directory
            // under Constants.PropertyMapFileName.
            Assert.Empty(site.Pick());

            XElement map = XElement.Load(Constants.PropertyMapFileName);
            Assert.Equal(new[] { "North", "NorthEast", "South" }, map.Elements("TermSet").First().Elements("Term").Select(t => t.Value));
            // Two fixed columns for the file name and folder, then one column for each term column
            // of the library, in the map's order.
            Assert.Equal(new[] { "docName", "docLoc", "Region", "Tags" }, Names(site.Grid.Columns.Cast<DataGridViewColumn>()));
            // Sorted, because the order of rows follows the folder walk and is not fixed.
            Assert.Equal(new[] { "a.txt", "b.txt" }, site.Rows.Select(r => (string)r.Cells[0].Value).OrderBy(n => n));
            Assert.Equal(Path.Combine(site.Source, "Sub"), site.Row("b.txt").Cells[1].Value);
            // Term cells that were never chosen read NotSet.
            Assert.All(site.Rows, r => Assert.Equal(new object[] { "NotSet", "NotSet" }, new[] { r.Cells[2].Value, r.Cells[3].Value }));
        }

        [Fact]
        public void PickTerms_SetsTheCellsTextAndSelection()
        {
            site.Pick();

            site.Choose("a.txt", "Tags", Ui.Tick("A", "B").Then(Ui.Press("Ok")));

            DataGridViewCell cell = site.Row("a.txt").Cells["Tags"];
            Assert.Equal("A;B;", cell.Value);
            // The cell's Tag holds the CustomTermSet that backs the text, with IsSelected matching
            // the ticked terms.
            Assert.Equal(new[] { true, true }, ((CustomTermSet)cell.Tag).Terms.Select(t => t.IsSelected));
        }

        [Fact]
        public void CopyColumn_GivesEveryRowItsOwnCopyOfRowZerosSelection()
        {
            site.Pick();
            site.Choose((string)site.Rows[0].Cells[0].Value, "Tags", Ui.Tick("B").Then(Ui.Press("Ok")));

            // Column header 3 is Tags; the confirmation is answered Yes.
            site.ClickHeader(3, -1, Ui.Press("Yes"));

            Assert.All(site.Rows, r => Assert.Equal("B;", r.Cells[3].Value));
            Assert.All(site.Rows, r => Assert.Equal(new[] { false, true }, ((CustomTermSet)r.Cells[3].Tag).Terms.Select(t => t.IsSelected)));
            // Every row holds a separate CustomTermSet object, so a later edit of one row cannot
            // change another.
            Assert.Equal(site.Rows.Count, site.Rows.Select(r => r.Cells[3].Tag).Distinct().Count());
        }

        [Fact]
        public void CopyRow_GivesEveryRowRowZerosSelectionInEveryTermColumn()
        {
            site.Pick();
            string first = (string)site.Rows[0].Cells[0].Value;
            site.Choose(first, "Region", Ui.Tick("South").Then(Ui.Press("Ok")));
            site.Choose(first, "Tags", Ui.Tick("A").Then(Ui.Press("Ok")));

            // Row header 0 copies every term column of the first row to every other row.
            site.ClickHeader(-1, 0, Ui.Press("Yes"));

            Assert.All(site.Rows, r => Assert.Equal(new object[] { "South;", "A;" }, new[] { r.Cells[2].Value, r.Cells[3].Value }));
        }

        [Fact]
        public void Upload_WritesTheValuesAndMirrorsTheFoldersWithTheirTerms()
        {
            site.Pick();
            site.Choose("a.txt", "Tags", Ui.Tick("A", "B").Then(Ui.Press("Ok")));
            site.Choose("b.txt", "Region", Ui.Tick("NorthEast").Then(Ui.Press("Ok")));

            Assert.Empty(site.Upload());

            // The value file holds one Items element per grid row, which is two here.
            Assert.Equal(2, XElement.Load(Constants.PropertyValueFileName).Elements("Items").Count());
            // Files land under Proj in the library with their content, and b.txt keeps its Sub
            // folder. Terms are joined with ';' and have no trailing separator.
            Assert.Equal("a", File.ReadAllText(Path.Combine(site.Library, "Proj", "a.txt")));
            Assert.Equal("A;B", site.Terms("Proj/a.txt")["Tags"]);
            Assert.Equal("NorthEast", site.Terms("Proj/Sub/b.txt")["Region"]);
            // The grid is emptied once the upload is done.
            Assert.Empty(site.Grid.Columns);
        }

        [Fact]
        public void SavePropertyMap_WritesTheMapOfALibraryOfTheSite()
        {
            string path = Path.Combine(site.Root, "saved.map");
            object[] libraries = null;

            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(Form, "createPropertyMapToolStripMenuItem").PerformClick(),
                      f =>
                      {
                          // The handler drives the CreatePropMap dialog that the menu item opens;
                          // its Save dialog is then answered with saved.map.
                          site.StartIn(f);
                          Ui.Get<TextBox>(f, "txtWebUrl").Text = Site.Url;
                          Ui.Click(f, "btnDocLib");
                          libraries = Ui.Get<ComboBox>(f, "cmbdocLib").Items.Cast<object>().ToArray();
                          Ui.Get<ComboBox>(f, "cmbdocLib").SelectedItem = "Docs";
                          Ui.Click(f, "btnSave");
                      },
                      Ui.FileName(path));

            Assert.Equal(new object[] { "Docs" }, libraries);
            XElement map = XElement.Load(path);
            // The map names its library in ListName and holds one TermSet for each term column.
            Assert.Equal("Docs", map.Element("ListName").Value);
            Assert.Equal(new[] { "Region", "Tags" }, map.Elements("TermSet").Select(t => (string)t.Attribute("Name")));
        }

        [Fact]
        public void SavePropertyValues_WritesTheRowsAndTheirSelections()
        {
            site.Pick();
            site.Choose("a.txt", "Tags", Ui.Tick("B").Then(Ui.Press("Ok")));

            XElement values = XElement.Load(SaveValues(site));

            Assert.Equal(2, values.Elements("Items").Count());
            // Tags is the last TermSet of each item, because the columns run Region, then Tags.
            XElement tags = values.Elements("Items").Single(i => (string)i.Attribute("DocName") == "a.txt").Elements("TermSet").Last();
            Assert.Equal(new[] { "B" }, tags.Elements("Term").Where(t => (bool)t.Attribute("IsSelected")).Select(t => t.Value));
        }

        [Fact]
        public void LoadPropertyMap_BuildsTheGridWithoutTheSite()
        {
            string path = Path.Combine(site.Root, "saved.map");
            using (SPSite spSite = new SPSite(Site.Url))
            {
                SPWeb web = spSite.OpenWeb();
                // The map is written straight through Utility, as the CreatePropMap dialog would
                // write it.
                Utility.WriteFile(Utility.CreatePropertyMap(web, web.Lists["Docs"]).ToString(), path, false);
            }
            // With site.xml gone the site cannot be read, so the grid below must come from the map
            // file alone.
            File.Delete(Path.Combine(site.Root, "localhost", "test", "site.xml"));
            // Set beforehand, so OK in the folder dialog picks the source folder.
            Ui.Get<FolderBrowserDialog>(Form, "fldDiag").SelectedPath = site.Source;

            Ui.Answer(() => Ui.Get<ToolStripMenuItem>(Form, "propertyMapFileToolStripMenuItem").PerformClick(), Ui.FileName(path), Ui.Press("OK"));

            // Loading a map locks the URL box and fills it and the library box from the file.
            Assert.False(Ui.Get<TextBox>(Form, "txtWebUrl").Enabled);
            Assert.Equal(Site.Url, Ui.Get<TextBox>(Form, "txtWebUrl").Text);
            Assert.Equal("Docs", Ui.Get<ComboBox>(Form, "cmbdocLib").SelectedItem);
            Assert.Equal(new[] { "docName", "docLoc", "Region", "Tags" }, Names(site.Grid.Columns.Cast<DataGridViewColumn>()));
            Assert.Equal(2, site.Rows.Count);
        }

        [Fact]
        public void LoadPropertyValues_RestoresTheSelectionsAndUploadsThem()
        {
            site.Pick();
            site.Choose("a.txt", "Tags", Ui.Tick("A").Then(Ui.Press("Ok")));
            string path = SaveValues(site);
            // Restart gives a fresh main form, so the selections can come back only from the saved
            // file.
            site.Restart();

            LoadValues(site, path);

            // Region was never set and stays NotSet, while Tags shows the restored A.
            Assert.Equal(new object[] { "NotSet", "A;" }, new[] { site.Row("a.txt").Cells[2].Value, site.Row("a.txt").Cells[3].Value });
            Assert.Empty(site.Upload());
            Assert.Equal("A", site.Terms("Proj/a.txt")["Tags"]);
        }

        [Theory]
        [InlineData("exitToolStripMenuItem")]
        [InlineData("btnCancel")]
        public void Exit_ClosesTheProgram(string control)
        {
            FrmMain main = new FrmMain();
            object item = typeof(FrmMain).GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            // The click is posted through BeginInvoke from Shown, so it runs inside
            // Application.Run once the window is up. A Button and a ToolStripMenuItem share no
            // PerformClick interface, so the method is called by reflection.
            main.Shown += delegate { main.BeginInvoke((Action)(() => item.GetType().GetMethod("PerformClick").Invoke(item, null))); };

            Application.Run(main);

            // A form run by Application.Run is disposed when it closes, so IsDisposed shows that
            // the window was closed.
            Assert.True(main.IsDisposed);
        }
    }
}
