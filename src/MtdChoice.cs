/*
 * Shows a dialog with one checkbox per term in a caller-supplied CustomTerm list, and writes the
 * ticked state back into those same term objects when Ok is pressed. Each checkbox starts from its
 * term's IsSelected, and the list does not change until Ok, so Cancel leaves it as it was. In
 * single-select mode, ticking one box unticks the others and the All box is hidden. In
 * multi-select mode, All ticks or clears every box. The caller reads the result through GetTerms
 * after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Seltavex.SharePoint.BulkDocUpdate
{
    public partial class MtdChoice : Form
    {
        private List<CustomTerm> termColl = null;
        private bool allowMultSel = false;

        public MtdChoice(List<CustomTerm> termColl,bool allowMultiSelect)
        {
            InitializeComponent();
            this.termColl = termColl;
            allowMultSel = allowMultiSelect;
            CreateForm();
        }

        /// <summary>
        /// Builds only the designer controls; no term checkboxes exist unless a list is passed to
        /// the other constructor.
        /// </summary>
        public MtdChoice()
        {
            InitializeComponent();
        }

        public List<CustomTerm> GetTerms
        {
            get { return termColl; }
            set { termColl = value; }
        }

        private void CreateForm()
        {
            if (!allowMultSel)
                selAll.Visible = false;

            CheckBox cb = null;
            int startX = 13, startY = 20;

            foreach (CustomTerm term in termColl)
            {
                cb = new CheckBox();
                // This name is the key btnOk_Click looks the box up by; the term's index keeps it
                // apart from a term with the same title.
                cb.Name = "chk_" + termColl.IndexOf(term);
                cb.Text = term.TermTitle;
                cb.Checked = term.IsSelected;
                cb.Font = new Font("Times New Roman", 9, FontStyle.Bold);
                cb.Location = new Point(startX,startY);
                cb.CheckedChanged += new EventHandler(chkbox_CheckedChanged);
                // Boxes stack 20 pixels apart. With three terms they sit at 20, 40 and 60 and
                // startY ends at 80, so the buttons move to 100 and the form height becomes 180.
                startY += 20;
                this.Controls.Add(cb);
            }

            startY += 20;
            btnOk.Location = new Point(btnOk.Location.X, startY);
            btnCancel.Location = new Point(btnCancel.Location.X, startY);
            Size = new Size(this.Width, startY + 80);
        }

        private void chkbox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkSender =(CheckBox) sender;
            CheckBox chkbox = null;

            if (!allowMultSel && chkSender.Checked)
            {
                foreach (Control c in this.Controls)
                {
                    // The All box is a CheckBox too, but in this mode it is hidden and never
                    // ticked, so this leaves it alone.
                    if (c.GetType() == typeof(CheckBox))
                    {
                        chkbox = (CheckBox)c;
                        if (chkbox.Checked && chkbox.Name!=chkSender.Name)
                        {
                            chkbox.Checked = false;
                        }
                    }
                }
            }
        }

        private void selAll_CheckedChanged(object sender, EventArgs e)
        {
            if (selAll.Checked)
                ToggleChkBox(true);
            else
                ToggleChkBox(false);
        }

        private void ToggleChkBox(bool check)
        {
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == typeof(CheckBox))
                {
                    CheckBox chkBox = c as CheckBox;
                    chkBox.Checked = check;
                }
            }

            // The loop has already set selAll to check, so this assignment raises no further
            // CheckedChanged.
            selAll.Checked = check;
        }

        #region Event Handling

        private void btnOk_Click(object sender, EventArgs e)
        {
            CheckBox chkBox = null;

            foreach (CustomTerm term in termColl)
            {
                // Each box is found by the same index-based name that CreateForm gave it.
                chkBox = this.Controls["chk_"+ termColl.IndexOf(term)] as CheckBox;

                if (chkBox.Checked)
                    term.IsSelected = true;
                else
                    term.IsSelected = false;
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
