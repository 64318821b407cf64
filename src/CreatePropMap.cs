/*
 * Lets the user choose one document library of a SharePoint web and save its property map, built
 * by Utility.CreatePropertyMap, to a .map file. Load fills the combo box with the web's library
 * names. Save checks the URL and the selection, asks for a file name, then opens the web again
 * from the same URL text and writes the map. Each click opens and disposes its own SPSite and
 * SPWeb, so nothing is kept between clicks.
 */
using System;
using System.Windows.Forms;
using Microsoft.SharePoint;

namespace Seltavex.SharePoint.BulkDocUpdate
{
    /// <summary>
    /// Saves the property map of one document library to a file, for later offline use through
    /// Load &gt; Property Map File.
    /// </summary>
    public partial class CreatePropMap : Form
    {
        public CreatePropMap()
        {
            InitializeComponent();
        }

        #region Event Handling

        private void btnDocLib_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtWebUrl.Text))
            {
                MessageBox.Show("Web Url can not be left blank!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Cleared first, so loading a second URL leaves no library names from the first.
            cmbdocLib.Items.Clear();
            using (SPSite site = new SPSite(txtWebUrl.Text))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    cmbdocLib.Items.AddRange(Utility.GetDocumentLibraries(web).ToArray());
                }
            }
            // An empty result is reported here rather than shown as an empty box.
            if (cmbdocLib.Items.Count == 0)
                MessageBox.Show("No document library found. Please check the web site!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtWebUrl.Text))
            {
                MessageBox.Show("Web Url can not be left blank!", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (cmbdocLib.SelectedItem == null)
            {
                MessageBox.Show("Please select a document libray .", "Doc Meta Man", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            saveFileDialog1.Filter = "DocMetaMan Property Map file|*.map";
            saveFileDialog1.FileName = Constants.PropertyMapFileName;
            // Cancel returns before the site is opened, so nothing is written and the form stays
            // open.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;

            using (SPSite site = new SPSite(txtWebUrl.Text))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    // The list is looked up by the selected item's text, so the box must hold the
                    // names that Load put in it.
                    Utility.WriteFile(Utility.CreatePropertyMap(web, web.Lists[cmbdocLib.SelectedItem.ToString()]).ToString(),
                                      saveFileDialog1.FileName, false);
                }
            }
            // Reached only when the map was written without an exception.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
