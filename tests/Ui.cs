using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Seltavex.SharePoint.BulkDocUpdate.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: the designer's controls, their handlers, and
    /// an answer for each modal dialog that opens meanwhile.
    /// </summary>
    static class Ui
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, Members).GetValue(form);
        }

        /// <summary>Calls a non-public method, such as the grid's own On... methods that raise its events.</summary>
        public static void Call(object target, string method, params object[] args)
        {
            try { target.GetType().GetMethod(method, Members).Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Runs the action; each dialog that opens meanwhile gets the next answer, or is closed
        /// when none is left. Returns the text of every message box shown.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            List<string> messages = new List<string>();
            HashSet<Form> visible = new HashSet<Form>(OpenForms());
            int next = 0;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                List<Form> now = OpenForms();
                foreach (Form dialog in now.Where(f => !visible.Contains(f)))
                {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", Members);
                    if (text != null)
                        messages.Add((string)text.GetValue(dialog));
                    Action<Form> answer = next < answers.Length ? answers[next++] : f => f.Close();
                    dialog.BeginInvoke(answer, dialog);
                }
                visible = new HashSet<Form>(now);
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            Assert.Equal(answers.Length, next);
            return messages;
        }

        static List<Form> OpenForms()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>An answer that presses the dialog's button with this text.</summary>
        public static Action<Form> Press(string text)
        {
            return f => All(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>An answer that ticks the term boxes with these texts in a term dialog, in order.</summary>
        public static Action<Form> Tick(params string[] texts)
        {
            return f =>
            {
                foreach (string text in texts)
                    All(f).OfType<CheckBox>().First(c => c.Text == text).Checked = true;
            };
        }

        /// <summary>An answer that types a path into a file dialog and presses Open or Save.</summary>
        public static Action<Form> FileName(string path)
        {
            return f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        public static Action<Form> Then(this Action<Form> first, Action<Form> second)
        {
            return f => { first(f); second(f); };
        }
    }

    /// <summary>
    /// A site of the tests' own in the SharePoint stand-in, a folder tree to upload, and the main
    /// window, shown; the working folder is a new one, where the program writes its files.
    /// </summary>
    public class Site : IDisposable
    {
        public const string Url = "http://localhost/test";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "docmetaman-" + Guid.NewGuid().ToString("N"));
        public readonly string Library;
        public readonly string Source;
        public FrmMain Form;

        static string Id(int n)
        {
            return new Guid(n, 0, 0, new byte[8]).ToString();
        }

        public Site()
        {
            string taxonomy = "TermStoreId='" + Id(9) + "' AllowMultipleValues=";
            WriteSite("test", new XElement("List", new XAttribute("Title", "Docs"), new XAttribute("ID", Id(1)), new XAttribute("Type", "DocumentLibrary"),
                                  XElement.Parse("<Field Title='Region' ID='" + Id(2) + "' TermSetId='" + Id(4) + "' " + taxonomy + "'false'/>"),
                                  XElement.Parse("<Field Title='Tags' ID='" + Id(3) + "' TermSetId='" + Id(5) + "' " + taxonomy + "'true'/>")),
                      XElement.Parse("<TermStore ID='" + Id(9) + "'><TermSet ID='" + Id(4) + "'><Term ID='" + Id(11) + "' Name='North'><Term ID='" + Id(12)
                                     + "' Name='NorthEast'/></Term><Term ID='" + Id(13) + "' Name='South'/></TermSet><TermSet ID='" + Id(5) + "'><Term ID='"
                                     + Id(14) + "' Name='A'/><Term ID='" + Id(15) + "' Name='B'/></TermSet></TermStore>"));
            Library = Path.Combine(Root, "localhost", "test", "Docs");
            Source = Path.Combine(Root, "in", "Proj");
            Directory.CreateDirectory(Path.Combine(Source, "Sub"));
            File.WriteAllText(Path.Combine(Source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(Source, "Sub", "b.txt"), "b");
            Directory.CreateDirectory(Path.Combine(Root, "work"));
            Environment.CurrentDirectory = Path.Combine(Root, "work");
            Environment.SetEnvironmentVariable("SHAREPOINT_STANDIN_ROOT", Root);
            Restart();
        }

        /// <summary>A new main window in place of the current one, as when the program is started again.</summary>
        public void Restart()
        {
            if (Form != null)
                Form.Dispose();
            Form = new FrmMain();
            Form.Show();
            StartIn(Form);
        }

        /// <summary>Mono's file dialogs open in the last folder they saw, which a test before may have deleted.</summary>
        public void StartIn(Form form)
        {
            Ui.Get<FileDialog>(form, "saveFileDialog1").InitialDirectory = Root;
            if (form is FrmMain)
                Ui.Get<FileDialog>(form, "openFileDialog1").InitialDirectory = Root;
        }

        /// <summary>A site at http://localhost/NAME, whose lists come after a picture library and a plain list.</summary>
        public void WriteSite(string name, params XElement[] content)
        {
            XElement web = new XElement("Web", new XAttribute("ID", Id(100)),
                                        XElement.Parse("<List Title='Pics' ID='" + Id(101) + "' Type='PictureLibrary'/>"),
                                        XElement.Parse("<List Title='Notes' ID='" + Id(102) + "' Type='GenericList'/>"), content);
            Directory.CreateDirectory(Path.Combine(Root, "localhost", name));
            web.Save(Path.Combine(Root, "localhost", name, "site.xml"));
        }

        public DataGridView Grid
        {
            get { return Ui.Get<DataGridView>(Form, "dataGridView1"); }
        }

        /// <summary>The grid's document rows, without the row for a new entry.</summary>
        public List<DataGridViewRow> Rows
        {
            get { return Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList(); }
        }

        public DataGridViewRow Row(string docName)
        {
            return Rows.Single(r => (string)r.Cells[0].Value == docName);
        }

        /// <summary>Web Url, Load Doc Libraries, then the library.</summary>
        public List<string> LoadLibraries(string url = Url)
        {
            Ui.Get<TextBox>(Form, "txtWebUrl").Text = url;
            List<string> messages = Ui.Answer(() => Ui.Click(Form, "btnDocLib"));
            Ui.Get<ComboBox>(Form, "cmbdocLib").SelectedItem = "Docs";
            return messages;
        }

        /// <summary>The libraries as above, then Select Root Folder on the source tree.</summary>
        public List<string> Pick(string url = Url)
        {
            List<string> messages = LoadLibraries(url);
            Ui.Get<FolderBrowserDialog>(Form, "fldDiag").SelectedPath = Source;
            messages.AddRange(Ui.Answer(() => Ui.Click(Form, "btnRootFld"), Ui.Press("OK")));
            return messages;
        }

        /// <summary>Clicks a term cell, through the grid's own event, and answers the term dialog.</summary>
        public void Choose(string docName, string column, Action<Form> answer)
        {
            DataGridViewCellEventArgs cell = new DataGridViewCellEventArgs(Grid.Columns[column].Index, Row(docName).Index);
            Ui.Answer(() => Ui.Call(Grid, "OnCellContentClick", cell), answer);
        }

        /// <summary>
        /// Clicks a column header (row -1) or a row header (column -1), through the grid's own
        /// event, and answers the dialogs. Mono's grid never raises RowHeaderMouseClick from a click.
        /// </summary>
        public List<string> ClickHeader(int column, int row, params Action<Form>[] answers)
        {
            DataGridViewCellMouseEventArgs header = new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return Ui.Answer(() => Ui.Call(Grid, row == -1 ? "OnColumnHeaderMouseClick" : "OnRowHeaderMouseClick", header), answers);
        }

        public List<string> Upload()
        {
            return Ui.Answer(() => Ui.Click(Form, "btnOk"));
        }

        /// <summary>The terms that the stand-in saved for an uploaded file, by column.</summary>
        public Dictionary<string, string> Terms(string path)
        {
            return XElement.Load(Path.Combine(Library, path) + ".item.xml").Elements("Field")
                           .ToDictionary(f => (string)f.Attribute("Title"), f => string.Join(";", f.Elements("Term").Select(t => t.Value)));
        }

        public void Dispose()
        {
            Form.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Root, true);
        }
    }
}
