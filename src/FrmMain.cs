/*
 * A WinForms front end that uploads every file under a chosen local folder into a SharePoint
 * document library and can attach managed-metadata term selections to each file. Term sets come
 * either from the server through Utility.CreatePropertyMap or from a saved .map or .val file.
 * SetListViewColumns turns them into grid link columns plus matching templates in
 * customTermSetColl, and LoadDocs or LoadItems then add one row per file. Clicking a term cell
 * opens MtdChoice and stores the chosen set in that cell's Tag, and header clicks copy row 0's
 * choices down. CreatePropertyValueMap serialises the grid to XML, which UploadDocs walks to push
 * each file. isRemoteMode and xPropertyMapRoot carry state between these steps, and the grid's
 * columns must be rebuilt before any rows are added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Taxonomy;


namespace Seltavex.SharePoint.BulkDocUpdate
        {
           public partial class FrmMain : Form
                {
                    /// <summary>
                    /// One template per term-set column, in column order: entry i-2 describes grid
                    /// column i, because columns 0 and 1 hold the file name and location. Cells
                    /// whose Tag is still null fall back to a clone of the matching entry. It is
                    /// cleared together with the grid columns wherever those are rebuilt, so the
                    /// index mapping stays aligned.
                    /// </summary>
                    List<CustomTermSet> customTermSetColl = new List<CustomTermSet>();

                    /// <summary>
                    /// Path the server-built term-set map is written to, and the path it is read
                    /// back from when isRemoteMode is set and a root folder is picked.
                    /// </summary>
                    string propertyMapFile = Constants.PropertyMapFileName;
                    /// <summary>
                    /// Path where btnOk_Click saves the property value XML just before uploading,
                    /// so the last submitted grid is kept on disk.
                    /// </summary>
                    string propertyValueFile = Constants.PropertyValueFileName;
                    /// <summary>
                    /// Set to true by the menu commands that load or save files. It makes
                    /// btnRootFld_Click read the map from propertyMapFile instead of the server,
                    /// and it makes CreatePropertyValueMap require a non-empty map. Only
                    /// ResetControls sets it back to false.
                    /// </summary>
                    bool isRemoteMode = false;
                    /// <summary>
                    /// Term-set map for the current library: a Root element whose TermSet children
                    /// carry Name, GUID and MultiValueAllowed attributes plus their terms, and
                    /// these are copied into each value file. It starts empty, and
                    /// CreatePropertyValueMap treats an empty map in remote mode as a failed load.
                    /// </summary>
                    XElement xPropertyMapRoot = new XElement("Root");

               #region Constructor
                   /// <summary>
                   /// Both checkboxes start checked, so by default metadata is sent and the local
                   /// folder tree is recreated in the library. ColumnHeaderSelect lets a header
                   /// click target a whole column, which the two header handlers use for fill-down.
                   /// </summary>
                   public FrmMain()
                        {
                            // Must run first, because every following line uses controls that the
                            // designer code creates.
                            InitializeComponent();
                            //SetToolTips
                            SetToolTips();
                            //checkbox primary values
                            chkIncMtData.Checked = true;
                            chkCreateFolderDocLib.Checked = true;

                            //setup
                            dataGridView1.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                            // Header clicks do not sort; this handler copies the first row's term
                            // selection down the clicked column.
                            dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(onColHeadClick);
                            // A row header click copies every term column of row 0 to all other
                            // rows, whichever row header was clicked.
                            dataGridView1.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(onRowHeaderClick);
                        }

               #endregion

                #region FrmMain Events

               #region Buttons

                   /// <summary>
                   /// Checks the web URL, then the selected library, then that the grid has rows,
                   /// and shows a message for the first check that fails. On success it serialises
                   /// the grid once and uses that same XElement both for the saved value file and
                   /// for the upload, so the file on disk matches what is sent.
                   /// </summary>
                   private void btnOk_Click(object sender, EventArgs e)
                       {

                           //validations
                           if (!string.IsNullOrEmpty(txtWebUrl.Text))
                                {
                                    // The library title is needed because CreatePropertyValueMap
                                    // reads SelectedItem without a null check.
                                    if (cmbdocLib.SelectedItem != null)
                                        {
                                            if (dataGridView1.Rows.Count > 0)
                                                {
                                                    // The wait cursor and the disabled button cover the
                                                    // upload, which runs synchronously on the UI thread.
                                                    Cursor.Current = Cursors.WaitCursor;
                                                    btnOk.Enabled = false;
                                                    // Save property values to disk, and upload the docs.
                                                    XElement xRoot = CreatePropertyValueMap();
                                                    // The file is written before the upload begins, so
                                                    // it exists even if a later upload step throws.
                                                    Utility.WriteFile(xRoot.ToString(), propertyValueFile, false);
                                                    UploadDocs(xRoot);
                                                    // Clears rows, columns, templates and the remote
                                                    // flag, so a root folder or file must be loaded
                                                    // again before the next upload.
                                                    ResetControls();
                                                    btnOk.Enabled = true;
                                                    Cursor.Current = Cursors.Arrow;
                                                }
                                            else
                                                {
                                                    MessageBox.Show("No documents selected. Please.", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                }
                                        }
                                    else
                                        {
                                            MessageBox.Show("Please select a document libray .", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                }
                            else
                                {
                                    MessageBox.Show("Web Url can not be left blank!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                       }
                   /// <summary>
                   /// Ends the whole application, not just this form.
                   /// </summary>
                   private void btnCancel_Click(object sender, EventArgs e)
                       {
                           Application.Exit();
                       }
                   /// <summary>
                   /// Connects to the site at the typed URL and fills the combo with the titles of
                   /// the web's document libraries. The combo therefore holds titles, which later
                   /// code passes to web.Lists[...] to find the list.
                   /// </summary>
                   private void btnDocLib_Click(object sender, EventArgs e)
                       {
                           //validation
                           if (!string.IsNullOrEmpty(txtWebUrl.Text))
                               {
                                    statusBar1.Text = "Loading document libraries. Please wait ...";
                                    // Cleared first so that a second load does not append entries
                                    // from an earlier URL.
                                    cmbdocLib.Items.Clear();
                                    Cursor.Current = Cursors.WaitCursor;
                                    // The using blocks dispose the SPSite and SPWeb once the
                                    // titles have been copied; only plain strings outlive the
                                    // connection.
                                    using (SPSite site = new SPSite(txtWebUrl.Text))
                                        {
                                            using (SPWeb web = site.OpenWeb())
                                                {
                                                    foreach (SPList item in web.Lists)
                                                        {
                                                            // The exact type comparison does not match lists
                                                            // whose runtime type only derives from
                                                            // SPDocumentLibrary, so only plain document
                                                            // libraries are listed.
                                                            if (typeof(SPDocumentLibrary) == item.GetType())
                                                                cmbdocLib.Items.Add(item.Title);
                                                        }
                                                }
                                        }
                                    // When nothing is found, the status text still shows the
                                    // loading message.
                                    if (cmbdocLib.Items.Count == 0)
                                        {
                                            MessageBox.Show("No document library found. Please check the web site!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                    else
                                        {
                                            statusBar1.Text="Ready ...";
                                            // Opening the drop-down prompts the user to choose a
                                            // library straight away.
                                            cmbdocLib.DroppedDown = true;
                                            Cursor.Current = Cursors.Arrow;
                                        }
                               }
                             else
                                {
                                    MessageBox.Show("Web Url can not be left blank!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }

                       }
                   /// <summary>
                   /// Needs a URL and a chosen library, then asks for the local root folder. It
                   /// gets the term-set map, either from propertyMapFile in remote mode or by
                   /// reading the library on the server and saving the result to propertyMapFile.
                   /// It then rebuilds the grid columns from that map and lists every file under
                   /// the folder as a row.
                   /// </summary>
                   private void btnRootFld_Click(object sender, EventArgs e)
                       {
                           //validation
                           if (!string.IsNullOrEmpty(txtWebUrl.Text))
                                {
                                    if (cmbdocLib.SelectedItem != null)
                                        {
                                            // Cancelling the folder dialog changes nothing: the
                                            // grid, the map and the text box keep their previous
                                            // state.
                                            DialogResult diagRes = fldDiag.ShowDialog();
                                            if (diagRes == DialogResult.OK)
                                                {
                                                    string selpath = fldDiag.SelectedPath;
                                                    // An OK result with an empty path shows a message
                                                    // instead of loading anything.
                                                    if (!string.IsNullOrEmpty(selpath))
                                                        {
                                                            //Set text
                                                            txtRootFld.Text = selpath;
                                                            // The old map is dropped before reloading; both
                                                            // branches below assign a new one.
                                                            xPropertyMapRoot = null;
                                                            Cursor.Current = Cursors.WaitCursor;

                                                            // In remote mode the map is read from the fixed
                                                            // propertyMapFile path, and no server connection is
                                                            // made here.
                                                            if (isRemoteMode)
                                                                xPropertyMapRoot = XElement.Load(propertyMapFile);
                                                            else
                                                                {
                                                                    // Get entire data
                                                                    using (SPSite site = new SPSite(txtWebUrl.Text))
                                                                        {
                                                                            using (SPWeb web = site.OpenWeb())
                                                                                {
                                                                                    statusBar1.Text = "Creating Property Map. Please wait... ";
                                                                                    // The list is looked up by the selected library
                                                                                    // title, as the upload does; its URL may differ.
                                                                                    xPropertyMapRoot = Utility.CreatePropertyMap(web, web.Lists[cmbdocLib.SelectedItem.ToString()]);
                                                                                    // Write it to file
                                                                                    Utility.WriteFile(xPropertyMapRoot.ToString(), propertyMapFile, false);
                                                                                }
                                                                        }
                                                                }
                                                            // Set list view columns
                                                            statusBar1.Text = "Creating the List columns...";
                                                            // Columns must be built before LoadDocs, which
                                                            // creates cells to match the grid's current columns;
                                                            // an earlier pick's rows, columns and templates go first.
                                                            dataGridView1.Rows.Clear();
                                                            dataGridView1.Columns.Clear();
                                                            customTermSetColl.Clear();
                                                            SetListViewColumns(xPropertyMapRoot);
                                                            // Set properties in Grid list
                                                            LoadDocs();
                                                            Cursor.Current = Cursors.Arrow;
                                                        }
                                                    else
                                                        {
                                                            MessageBox.Show("Please select a Root Folder to Read Files From!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                        }
                                                }
                                        }
                                    else
                                        {
                                            MessageBox.Show("Please select a document libray .", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        }
                                }
                           else
                                {
                                    MessageBox.Show("Web Url can not be left blank!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                       }

               #endregion


                   /// <summary>
                   /// Handles a click on the link in a term cell. Term cells are in columns 2 and
                   /// up, and a row index of -1 is the header row. It works on a clone, taken
                   /// either from the cell's own saved set or from the column template, so the
                   /// original object is not passed to MtdChoice directly. The clone's terms and
                   /// multi-value flag go to the dialog.
                   /// </summary>
                   private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
                        {
                            if (e.RowIndex >= 0 && e.ColumnIndex >= 2)
                                {
                                    CustomTermSet selTermSet = null;
                                    #region make MTD Form

                                    // A null Tag means the cell has never been edited or loaded
                                    // from a value file, as with rows from LoadDocs, so the
                                    // column's template in customTermSetColl supplies the term
                                    // list.
                                    if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag == null)
                                      selTermSet = customTermSetColl[e.ColumnIndex - 2].Clone() as CustomTermSet;
                                    else
                                      selTermSet = (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as CustomTermSet).Clone() as CustomTermSet;
                                    
                                    MtdChoice mdDiag = new MtdChoice(selTermSet.Terms, selTermSet.AllowMultiVal);
                                    // The dialog result is not checked; whatever terms the dialog
                                    // reports afterwards are stored.
                                    mdDiag.ShowDialog();
                                            string terms = string.Empty;
                                            // Each selected title is followed by a semicolon. For
                                            // example, selecting HR and then Finance gives
                                            // "HR;Finance;".
                                            foreach (CustomTerm item in mdDiag.GetTerms)
                                                {
                                                    if (item.IsSelected)
                                                      terms += item.TermTitle + ";";
                                                }
                                            // With nothing selected, the cell keeps its previous
                                            // text, such as "NotSet", but the Tag below is still
                                            // replaced.
                                            if (!string.IsNullOrEmpty(terms))
                                                {
                                                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = terms;
                                                }

                                            // CreatePropertyValueMap reads the Tag, not the
                                            // displayed text, when saving and uploading. The Tag
                                            // gets a new set built from the dialog's terms,
                                            // keeping the original name, GUID and multi-value
                                            // flag.
                                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = new CustomTermSet(selTermSet.Name, selTermSet.Guid, mdDiag.GetTerms, selTermSet.AllowMultiVal);

                                   #endregion    

                            }
                  }
                                        
                   #region Menu

                       /// <summary>
                       /// Saves the grid's current state as a .val file, which Load &gt; Property
                       /// Value File can read back later.
                       /// </summary>
                       private void createPropertyValueToolStripMenuItem_Click(object sender, EventArgs e)
                           {
                               // The value file names the library, so one must be selected.
                               if (cmbdocLib.SelectedItem == null)
                               {
                                   MessageBox.Show("Please select a document libray .", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                   return;
                               }
                               // Set a value that indicates that the user is using Remote mode and does not have user as SPsite collection admin.
                               isRemoteMode = true;
                               // Get file name from the user and save the property values XML structure. The user can then move this file
                               // to a remote computer.
                               saveFileDialog1.FileName = Constants.PropertyValueFileName;
                               saveFileDialog1.Filter = "DocMetaMan Property Value file|*.val";
                               DialogResult dRes = saveFileDialog1.ShowDialog();
                               // Any result other than Cancel writes the file. Because
                               // isRemoteMode is now true, CreatePropertyValueMap requires a
                               // non-empty xPropertyMapRoot, and the flag stays set even if the
                               // user cancels.
                               if (dRes != DialogResult.Cancel)
                                    Utility.WriteFile(CreatePropertyValueMap().ToString(), saveFileDialog1.FileName, false);
                           }

                       /// <summary>
                       /// Opens the separate map-building form modally; nothing on this form
                       /// changes afterwards.
                       /// </summary>
                       private void createPropertyMapToolStripMenuItem_Click(object sender, EventArgs e)
                           {
                               CreatePropMap frmCreate = new CreatePropMap();
                               frmCreate.ShowDialog();
                           }
                       /// <summary>
                       /// Switches to file-driven mode, in which the term sets come from a .map
                       /// file instead of the server.
                       /// </summary>
                       private void loadPropertyMapToolStripMenuItem_Click(object sender, EventArgs e)
                           {
                               // Set a value that indicates that the user is using Remote mode and does not have user as SPsite collection admin.
                               isRemoteMode = true;
                               LoadPropertyMapFile();
                           }

                       /// <summary>
                       /// Closes this form; btnCancel calls Application.Exit instead.
                       /// </summary>
                       private void exitToolStripMenuItem_Click(object sender, EventArgs e)
                           {
                               this.Close();
                           }

                       /// <summary>
                       /// Restores a grid saved by CreatePropertyValueMap. The URL, library, root
                       /// folder, term columns and each row's term selections all come from the
                       /// chosen .val file, and no server call is made until the upload.
                       /// </summary>
                       private void loadPropertyValueFileToolStripMenuItem_Click(object sender, EventArgs e)
                           {
                               // Set a value that indicates that the user is using Remote mode and does not have user as SPsite collection admin.
                               isRemoteMode = true;
                               #region Load values from file
                               // Get file name from user and load values
                               openFileDialog1.Filter = "DocMetaMan Property Value file|*.val";
                               DialogResult dRes = openFileDialog1.ShowDialog();
                               // Cancelling leaves isRemoteMode set but does not touch the grid.
                               if (dRes == DialogResult.OK)
                               {
                                   #region Load XML and populate fields
                                   // Set controls to disable state
                                   SetControlsState();
                                   // variables
                                   XElement xRoot = XElement.Load(openFileDialog1.FileName);
                                   // Copies the value file's elements into a new map root so that
                                   // CreatePropertyValueMap later finds TermSet elements and the
                                   // remote-mode check sees a non-empty map.
                                   xPropertyMapRoot = new XElement("Root");
                                   xPropertyMapRoot.Add(xRoot.Elements("WebUrl"));
                                   xPropertyMapRoot.Add(xRoot.Elements("ListName"));
                                   xPropertyMapRoot.Add(xRoot.Elements("Root"));
                                   xPropertyMapRoot.Add(xRoot.Elements("TermSet"));
                                   // Set list view columns
                                   SetListViewColumns(xRoot);
                                   // Set properties in Grid list
                                   LoadItems(xRoot);
                                   #endregion
                               }
                               #endregion
                           }
                       #endregion

                       /// <summary>
                       /// Fill-down for one term column. After confirmation, every row below the
                       /// first gets its own clone of row 0's term set in that column and, when any
                       /// term is selected, the same display text. Clicks on the name and location
                       /// columns are ignored.
                       /// </summary>
                       private void onColHeadClick(object sender, DataGridViewCellMouseEventArgs e)
                        {
                            if (dataGridView1.Rows.Count > 0
                                && !(e.ColumnIndex == 0
                                    || e.ColumnIndex == 1)
                                )
                            {
                                var dr = MessageBox.Show("All the documents will be set with the metadata properties same as that of the first row.Do you want to continue?",
                                                    "Doc Meta Man", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                                // Only an explicit No stops the copy.
                                if (dr != DialogResult.No)
                                {
                                    DataGridViewCell firstCell = dataGridView1.Rows[0].Cells[e.ColumnIndex];
                                    CustomTermSet cSet = firstCell.Tag as CustomTermSet;
                                    // Row 0's Tag stays null until its cell has been edited in the
                                    // dialog or loaded from a value file, so an untouched first
                                    // cell is reported and not copied.
                                    if (cSet == null)
                                    {
                                        MessageBox.Show("Term Set value null for column = " + e.ColumnIndex+"Please re run the application");
                                    }
                                    else
                                    {
                                        # region set it
                                        // Starts at row 1 because row 0 is the source.
                                        for (int i = 1; i < dataGridView1.Rows.Count; i++)
                                        {
                                            // Each row gets its own clone, not a reference to row
                                            // 0's object.
                                            dataGridView1.Rows[i].Cells[e.ColumnIndex].Tag = cSet.Clone();
                                            //Set the selected values:
                                            string terms = string.Empty;
                                                foreach (CustomTerm item in cSet.Terms)
                                                {
                                                    if (item.IsSelected)
                                                        terms += item.TermTitle + ";";
                                                }
                                            // When row 0 has nothing selected, the other rows keep
                                            // their text, but their Tags are still replaced.
                                            if (!string.IsNullOrEmpty(terms))
                                                {
                                                    dataGridView1.Rows[i].Cells[e.ColumnIndex].Value = terms;
                                                }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                   /// <summary>
                   /// Fill-down for all term columns at once, always copying from row 0 whichever
                   /// row header was clicked. It first checks that row 0 has a Tag in every term
                   /// column, and changes nothing if any is missing.
                   /// </summary>
                   private void onRowHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
                       {
                           if (dataGridView1.Rows.Count >= 0)
                               {
                                   var dialogRes = MessageBox.Show("All the documents will be set with the metadata properties same as that of the first row.Do you want to continue?",
                                                       "Doc Meta Man", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                   if (dialogRes != DialogResult.No)
                                       {
                                           List<CustomTermSet> lstCustTermSet = new List<CustomTermSet>();
                                           // Collects row 0's sets in column order, so entry j-2
                                           // matches column j in the copy loop below.
                                           for (int i = 2; i < dataGridView1.Columns.Count; i++)
                                               {
                                                   CustomTermSet cset = dataGridView1.Rows[0].Cells[i].Tag as CustomTermSet;
                                                   if (cset == null)
                                                       {
                                                           MessageBox.Show("Metadata Term not set for column = " + i + " for first row. Please set all the columns before continuing",
                                                               "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                           // Returns before any row is modified, so a partial
                                                           // copy cannot occur.
                                                           return;
                                                       }
                                                   else
                                                       lstCustTermSet.Add(cset);
                                               }
                                           #region Set it
                                           // Row 0 is the source and is skipped; every term column
                                           // of every later row is overwritten.
                                           for ( int i=1;i<dataGridView1.Rows.Count;i++)
                                               {
                                                   for (int j = 2; j < dataGridView1.Columns.Count; j++)
                                                       {
                                                           // Unlike the column-header path, every row gets the
                                                           // same CustomTermSet instance as row 0, not a clone.
                                                           dataGridView1.Rows[i].Cells[j].Tag = lstCustTermSet[j - 2];
                                                           string terms = string.Empty;
                                                           foreach (CustomTerm item in  lstCustTermSet[j - 2].Terms)
                                                               {
                                                                   if (item.IsSelected)
                                                                       terms += item.TermTitle + ";";
                                                               }
                                                           if (!string.IsNullOrEmpty(terms))
                                                               {
                                                                   dataGridView1.Rows[i].Cells[j].Value = terms;
                                                               }
                                                       }
                                                   
                                               }
                                           #endregion
                                       }
                               }
                       }

                        #endregion

                #region Private methods
                   /// <summary>
                   /// Fills the form from a value file: the library title becomes the combo's only
                   /// item and is selected, and each Items element becomes a row.
                   /// SetListViewColumns must already have run on the same root, because
                   /// CreateCells sizes each row to the grid's current columns and term column i
                   /// reads the item's (i-2)th TermSet child by position.
                   /// </summary>
                   private void LoadItems(XElement xRoot)
                       {
                           XElement xWebUrl = xRoot.Element("WebUrl");
                           XElement xListName = xRoot.Element("ListName");

                           // If the WebUrl, ListName or RootFolder element is missing, Element
                           // returns null and reading Value throws.
                           txtWebUrl.Text = xWebUrl.Value;
                           cmbdocLib.Items.Clear();
                           cmbdocLib.Items.Add(xListName.Value);
                           cmbdocLib.SelectedIndex = 0;
                           txtRootFld.Text = xRoot.Element("RootFolder").Value;
                           // Now the items data
                           DataGridViewRow dr = null;
                           CustomTermSet cSet = null;
                           foreach (XElement item in xRoot.Elements("Items"))
                               {
                                   dr = new DataGridViewRow();
                                   // CreateCells gives the row one cell per current grid column:
                                   // text cells for the first two and link cells for the term
                                   // columns.
                                   dr.CreateCells(dataGridView1);
                                   dr.Cells[0].Value = item.Attribute("DocName").Value;
                                   dr.Cells[1].Value = item.Attribute("Location").Value;

                                   for (int i = 2; i < dataGridView1.Columns.Count; i++)
                                       {
                                           // Matching is by position, not by Name; ElementAt
                                           // throws if an item has fewer TermSet children than
                                           // there are term columns.
                                           XElement xTermSetValue = item.Elements("TermSet").ElementAt(i - 2);
                                           string terms = string.Empty;
                                           List<CustomTerm> CustomTermsList = new List<CustomTerm>();
                                           foreach (XElement xTermValue in xTermSetValue.Elements("Term"))
                                               {
                                                   // The IsSelected attribute holds the text "True" or
                                                   // "False", as CreatePropertyValueMap writes it from
                                                   // a bool, and Convert.ToBoolean parses it back.
                                                   if(Convert.ToBoolean(xTermValue.Attribute("IsSelected").Value))
                                                        terms += xTermValue.Value + ";";
                                                   CustomTermsList.Add(new CustomTerm(xTermValue.Value, xTermValue.Attribute("GUID").Value, Convert.ToBoolean(xTermValue.Attribute("IsSelected").Value)));
                                               }
                                           cSet = new CustomTermSet(xTermSetValue.Attribute("Name").Value,
                                                                                                     xTermSetValue.Attribute("GUID").Value,
                                                                                                     CustomTermsList,
                                                                                                     Convert.ToBoolean(xTermSetValue.Attribute("MultiValueAllowed").Value)
                                                                                                     );
                                           // The restored set goes in the Tag, so dialog edits and
                                           // CreatePropertyValueMap start from the saved selection
                                           // rather than from the column template.
                                           dr.Cells[i].Tag = cSet;
                                           //store selected terms
                                           

                                           if (!string.IsNullOrEmpty(terms))
                                               {
                                                   dr.Cells[i].Value = terms;
                                               }
                                           else
                                               dr.Cells[i].Value = "NotSet";

                                       }
                                   dataGridView1.Rows.Add(dr);
                               }
                       }
                   /// <summary>
                   /// Adds one row per file found anywhere under txtRootFld.Text, subfolders
                   /// included. Term cells get the text "NotSet" and no Tag, so clicks and saving
                   /// fall back to the column templates. Rows are appended, not replaced, so
                   /// callers clear the grid first.
                   /// </summary>
                   private void LoadDocs()
                        {
                            // Get all docs from folder
                            DataGridViewRow dr = null;
                            // Throws unless the text box holds an existing folder path; callers
                            // fill it from a folder dialog just before calling this.
                            string[] fileLocations = Directory.GetFiles(txtRootFld.Text, "*", SearchOption.AllDirectories);
                            //Set up progress bar
                            prgBar.Visible = true;
                            prgBar.Minimum = 0;
                            prgBar.Maximum = fileLocations.Count();
                            foreach (string loc in fileLocations)
                                {
                                    dr = new DataGridViewRow();
                                    //Create Cells
                                    dr.CreateCells(dataGridView1);
                                    // Set the Document Name Cell
                                    dr.Cells[0].Value = Path.GetFileName(loc);
                                    // For example, C:\Docs\A\b.pdf gives the name b.pdf and the
                                    // location C:\Docs\A; UploadDocs later joins them back with a
                                    // forward slash.
                                    dr.Cells[1].Value = Path.GetDirectoryName(loc);
                                    //Update Status bar
                                    statusBar1.Text = "Loading Document: " + Path.GetFileName(loc);
                                    
                                    // If the grid has only the name and location columns, there
                                    // are no term cells to fill.
                                    if (dataGridView1.Columns.Count > 2)
                                    {
                                        // Create the cells containing Metadata with values
                                        for (int i = 2; i < dataGridView1.Columns.Count; i++)
                                        {
                                            dr.Cells[i].Value = "NotSet";
                                        }
                                    }
                                    dataGridView1.Rows.Add(dr);
                                }
                            prgBar.Visible = false;
                            statusBar1.Text = "Ready...";
                        }
                   /// <summary>
                   /// Serialises the form and grid into the value-file XML that LoadItems reads
                   /// back and UploadDocs walks. It writes WebUrl, ListName and RootFolder
                   /// elements, a copy of every TermSet template in xPropertyMapRoot, and then one
                   /// Items element per file row. A library must be selected, because SelectedItem
                   /// is dereferenced.
                   /// </summary>
                   private XElement CreatePropertyValueMap()
                        {
                            XElement xRoot = new XElement("Root");
                            XElement xWebUrl = new XElement("WebUrl");
                            xWebUrl.Value = txtWebUrl.Text;
                            XElement xLstNam = new XElement("ListName");
                            xLstNam.Value = cmbdocLib.SelectedItem.ToString();
                            XElement xRootFld = new XElement("RootFolder");
                            xRootFld.Value = txtRootFld.Text;

                            // In remote mode an empty map means no .map or .val file was loaded.
                            // Calling Close() does not stop this method, which still builds and
                            // returns the XML.
                            if (isRemoteMode && xPropertyMapRoot.Elements().Count() == 0)
                            {
                                MessageBox.Show("Problem encountered loading the property map file. Rerun the application", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Close();
                            }

                            xRoot.Add(xWebUrl);
                            xRoot.Add(xLstNam);
                            xRoot.Add(xRootFld);
                            foreach (XElement item in xPropertyMapRoot.Elements("TermSet"))
                                {
                                    // An element that already has a parent is cloned when added
                                    // elsewhere, so xPropertyMapRoot keeps its own TermSet children
                                    // after this copy.
                                    xRoot.Add(item);
                                }
                                XElement xDocItems = null;
                            foreach (DataGridViewRow item in dataGridView1.Rows)
                                {
                                    // Skips rows whose name cell is empty, such as the grid's
                                    // blank new-row line.
                                    if (item.Cells[0].Value == null)
                                        continue;
                                    xDocItems = new XElement("Items");
                                    xDocItems.SetAttributeValue("DocName", item.Cells[0].Value.ToString());
                                    // For example, a row for C:\Docs\A\b.pdf produces an Items
                                    // element with DocName "b.pdf" and Location "C:\Docs\A".
                                    xDocItems.SetAttributeValue("Location", item.Cells[1].Value);
                                    for (int i = 2; i < dataGridView1.Columns.Count; i++)
                                    {
                                        // A cell with a null Tag is written from its column
                                        // template, so its terms keep the template's IsSelected
                                        // values.
                                        CustomTermSet cellTermSet = (item.Cells[i].Tag != null) ? item.Cells[i].Tag as CustomTermSet : customTermSetColl[i - 2].Clone() as CustomTermSet;
                                        XElement xTermColValue = new XElement("TermSet");
                                        xTermColValue.SetAttributeValue("Name", cellTermSet.Name);
                                        xTermColValue.SetAttributeValue("GUID", cellTermSet.Guid);
                                        xTermColValue.SetAttributeValue("MultiValueAllowed", cellTermSet.AllowMultiVal);
                                    
                                        // Every term in the set is written, selected or not, so a
                                        // loaded file can rebuild the full choice list; IsSelected
                                        // marks the chosen terms.
                                        foreach (CustomTerm term in cellTermSet.Terms)
                                            {
                                                XElement xValue = new XElement("Term");
                                                xValue.Value = term.TermTitle;
                                                xValue.SetAttributeValue("GUID", term.TermGUID);

                                                xValue.SetAttributeValue("IsSelected", term.IsSelected);
                                                xTermColValue.Add(xValue);
                                            }
                                        xDocItems.Add(xTermColValue);
                                    }
                                    xRoot.Add(xDocItems);
                                }
                            return xRoot;
                        }
                   /// <summary>
                   /// Loads a .map file, then asks for a local root folder and lists its files
                   /// under the map's term columns. The map supplies the web URL and library name,
                   /// so no server connection is needed to fill the grid.
                   /// </summary>
                   private void LoadPropertyMapFile()
                       {
                           openFileDialog1.Filter = "DocMetaMan Property Map file|*.map";
                           // Cancelling here returns before anything on the form changes.
                           if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                               return;
                           // Set controls to disable state
                           SetControlsState();
                           // variables
                           xPropertyMapRoot = XElement.Load(openFileDialog1.FileName);
                           // Loaded a second time so that xPropertyMapRoot is kept separate from the
                           // root used to build the columns.
                           XElement xRoot = XElement.Load(openFileDialog1.FileName);
                           XElement xWebUrl = xRoot.Element("WebUrl");
                           XElement xListName = xRoot.Element("ListName");

                           // By this point the inputs are disabled, the grid is cleared and
                           // xPropertyMapRoot holds the new map, so cancelling the folder dialog
                           // leaves the form in that state.
                           var dlgRes = fldDiag.ShowDialog();
                           if (dlgRes == System.Windows.Forms.DialogResult.Cancel)
                               return;

                           txtWebUrl.Text = xWebUrl.Value;
                           cmbdocLib.Items.Clear();
                           cmbdocLib.Items.Add(xListName.Value);
                           cmbdocLib.SelectedIndex = 0;
                           // The root folder comes from the folder dialog, not from the map file.
                           txtRootFld.Text = fldDiag.SelectedPath;
                           // Set list view columns
                           SetListViewColumns(xRoot);

                           // Set properties in Grid list
                           LoadDocs();
                       }
                   /// <summary>
                   /// Appends the name and location text columns, then one link column per
                   /// top-level TermSet of the given root, and adds a matching template to
                   /// customTermSetColl in the same order. Callers must clear the grid columns and
                   /// customTermSetColl first; otherwise the new columns land after the old ones
                   /// and the column-to-template index no longer lines up.
                   /// </summary>
                   private void SetListViewColumns(XElement xRootName)
                       {
                           DataGridViewTextBoxColumn tbColumn = new DataGridViewTextBoxColumn();
                           tbColumn.Name = "docName";
                           tbColumn.HeaderText = "Name";
                           // Needed because the grid uses ColumnHeaderSelect, which rejects
                           // columns with automatic sorting.
                           tbColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

                           DataGridViewTextBoxColumn tbLocationColumn = new DataGridViewTextBoxColumn();
                           tbLocationColumn.Name = "docLoc";
                           tbLocationColumn.HeaderText = "LocationName";
                           tbLocationColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

                           dataGridView1.Columns.Add(tbColumn);
                           dataGridView1.Columns.Add(tbLocationColumn);
                           // The two fixed columns each take a quarter of the grid width, leaving
                           // half for the term columns.
                           dataGridView1.Columns[0].Width = dataGridView1.Width / 4;
                           dataGridView1.Columns[1].Width = dataGridView1.Width / 4;

                           int totalColumn = xRootName.Elements("TermSet").Count() ;
                           foreach (XElement xt in xRootName.Elements("TermSet"))
                           {
                               DataGridViewLinkColumn tbTextColumn = new DataGridViewLinkColumn();
                               tbTextColumn.Name = xt.Attribute("Name").Value;
                               dataGridView1.Columns.Add(tbTextColumn);
                               tbTextColumn.Text = xt.Attribute("Name").Value;
                               // The remaining half is split evenly with integer division: with a
                               // grid width of 1032 and three term sets, each term column gets
                               // 1032/6 = 172 pixels. The loop body never runs when there are no
                               // TermSets, so the divisor is never zero here.
                               tbTextColumn.Width = dataGridView1.Width/(2*totalColumn);
                               tbTextColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                               List<CustomTerm> lstTerm = new List<CustomTerm>();
                               // Every child element is read as a term, whatever its name, and
                               // each one needs GUID and IsSelected attributes or the read throws.
                               foreach (XElement secXt in xt.Elements())
                               {
                                   lstTerm.Add(new CustomTerm(secXt.Value, secXt.Attribute("GUID").Value, Convert.ToBoolean(secXt.Attribute("IsSelected").Value)));
                               }
                               // The template keeps the map's own IsSelected values, and untouched
                               // cells inherit them.
                               customTermSetColl.Add(new CustomTermSet(xt.Attribute("Name").Value, xt.Attribute("GUID").Value,
                                                           lstTerm, Convert.ToBoolean(xt.Attribute("MultiValueAllowed").Value)));
                           }
                       }
                   /// <summary>
                   /// Uploads every Items entry of a value-file XML to the named library. When
                   /// chkCreateFolderDocLib is checked it first creates the matching folder path,
                   /// and when chkIncMtData is checked it passes the item's TermSet elements. A
                   /// failure on one file is logged to Log.txt and the loop moves on; errors while
                   /// opening the site or library are not caught here.
                   /// </summary>
                   private void UploadDocs(XElement xRoot)
                        {
                            //Generate folder values from UI values since values cannot be set from gridview explicitly.
                            string WebUrl = xRoot.Element("WebUrl").Value;
                            string baseFolder = xRoot.Element("RootFolder").Value;
                            string[] baseLocations = baseFolder.Split('\\', '/');
                            // The library folder path starts at the last segment of the local
                            // root; for C:\Docs\Project that is Project.
                            string strBaseFolder = baseLocations[baseLocations.Length - 1];
                            //connect to SP
                                using (SPSite site = new SPSite(WebUrl))
                                using (SPWeb web = site.OpenWeb())
                                    {
                                        // Allow unsafe update?
                                        web.AllowUnsafeUpdates = true;
                                        // The library is looked up by the title stored in the XML
                                        // and then cast, which throws if that list is not a
                                        // document library.
                                        SPDocumentLibrary DocLib = (SPDocumentLibrary)web.Lists[xRoot.Element("ListName").Value];
                                        
                                        // Counted once before the loop. itemCount is also passed
                                        // by ref to the Utility calls, and changes made that way
                                        // do not alter the Maximum already set from it.
                                        int itemCount = xRoot.Elements("Items").Count();
                                        prgBar.Visible = true;
                                        // Maximum is set before Minimum and before the loop, and
                                        // Value starts again from Minimum, so an upload earlier
                                        // in the run does not carry over.
                                        prgBar.Maximum = itemCount;
                                        prgBar.Minimum = 0;
                                        prgBar.Value = 0;
                                        // Each Items element is one file: its Location attribute
                                        // is the local folder and DocName is the file name.
                                        foreach (XElement item in xRoot.Elements("Items"))
                                            {
                                                // Worked example: with base C:\Docs\Project and
                                                // Location C:\Docs\Project\A\B, the result is
                                                // Project plus \A\B with backslashes turned into
                                                // slashes, which gives Project/A/B. A file directly
                                                // in the root gives just Project.
                                                string rd = strBaseFolder + item.Attribute("Location").Value.Replace(baseFolder, "")
                                                                                                            .Replace("\\", "/");
                                                string destLocation = string.Empty;
                                                //Update Progress bar status
                                                statusBar1.Text = "Uploading: " + item.Attribute("DocName").Value;
                                                try
                                                    {
                                                        // When checked, the folder path rd is created under
                                                        // the library and its URL becomes the target. When
                                                        // unchecked, every file goes to the full URL of the
                                                        // library root with a trailing slash.
                                                        if(chkCreateFolderDocLib.Checked)
                                                            destLocation = Utility.CreateDirectory(rd, string.Empty, DocLib, site, web, ref itemCount);
                                                        else
                                                            destLocation += site.MakeFullUrl(DocLib.RootFolder.ServerRelativeUrl) + "/";
                                                        //Do the upload
                                                        Utility.UploadFiles(item.Attribute("Location").Value + "/" + item.Attribute("DocName").Value, destLocation,
                                                                                                    DocLib, site, web, chkIncMtData.Checked ? item.Elements("TermSet") : null, ref itemCount);
                                                        prgBar.Value += 1;
                                                    }
                                                catch(Exception e) {
                                                    // Adds one line to Log.txt for each failed file,
                                                    // with date, time, name, path and exception message.
                                                    // The bar still advances, so it reaches Maximum
                                                    // after the last item.
                                                    Utility.WriteFile(DateTime.Now.ToShortDateString() + ":" + DateTime.Now.ToShortTimeString() + "|FileName: " + 
                                                        item.Attribute("DocName").Value + ", Path: " + item.Attribute("Location").Value 
                                                        + "|Error Encountered: " + e.Message + ". File not uploaded or metadata not set." 
                                                        + Environment.NewLine, "Log.txt", true);
                                                    prgBar.Value += 1;
                                                }
                                            }
                                        web.AllowUnsafeUpdates = false;
                                        statusBar1.Text = "Ready...";
                                        prgBar.Visible = false;
                                    }
                        // Clears the grid, templates and remote flag after the upload; btnOk_Click
                        // calls ResetControls again afterwards.
                        ResetControls();
                        }
                   /// <summary>
                   /// Creates three ToolTip components; toolTip1 serves the folder checkbox and
                   /// both text boxes.
                   /// </summary>
                   private void SetToolTips()
                       {
                           ToolTip toolTip = new ToolTip();
                           toolTip.SetToolTip(chkIncMtData, "Select this checkbox if you want Metada to be updated along with document upload");
                           ToolTip toolTip1 = new ToolTip();
                           toolTip1.SetToolTip(chkCreateFolderDocLib, "Select this checkbox if you want Root folder structure to be replicated in Document library also. "
                                                                      + "If left uncheck, all documents will be uploaded at the root of document library");
                           toolTip1.SetToolTip(txtWebUrl, "Type the complete Web url for the Web Site in which document library is located. Press Load Document Library button once done.");
                           toolTip1.SetToolTip(txtRootFld, "Select the root folder from which document should be uploaded");
                           ToolTip toolTip4 = new ToolTip();
                           toolTip4.SetToolTip(dataGridView1, "Once data is loaded, select the Column or Row Header to perform a mass metadata Set on all the items in a Column or Row."
                                                              + Environment.NewLine + "Data of first Cell or Row is set on all itmes");
                       }
                   /// <summary>
                   /// Returns the grid to its pre-load state: the remote flag is turned off and
                   /// rows, columns and templates are cleared. It does not re-enable the inputs
                   /// that SetControlsState disables.
                   /// </summary>
                   private void ResetControls()
                       {
                           isRemoteMode = false;
                           dataGridView1.Rows.Clear();
                           dataGridView1.Columns.Clear();
                           customTermSetColl.Clear();
                       }
                   /// <summary>
                   /// Called before filling the grid from a file. It locks the URL, library and
                   /// root folder inputs and both load buttons, which keeps the values taken from
                   /// the file in place. It also clears rows, columns and templates, so
                   /// SetListViewColumns starts from an empty grid. The Upload button and the menus
                   /// stay enabled.
                   /// </summary>
                   private void SetControlsState()
                       {
                           txtWebUrl.Enabled = false;
                           cmbdocLib.Enabled = false;
                           txtRootFld.Enabled = false;
                           btnRootFld.Enabled = false;
                           btnDocLib.Enabled = false;
                           dataGridView1.Rows.Clear();
                           dataGridView1.Columns.Clear();
                           customTermSetColl.Clear();
                       }
                #endregion
    }
}
