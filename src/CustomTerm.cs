/*
 * Holds one taxonomy term's title and GUID plus a selection flag. Only the flag can change after
 * construction, and Clone makes a copy whose flag can be changed without touching the original.
 */
using System;

namespace Seltavex.SharePoint.BulkDocUpdate
{
    [Serializable]
    public class CustomTerm:ICloneable
    {
        private string termTitle = string.Empty;
        private string termGuid = string.Empty;
        private bool isSelected = false;

        public CustomTerm(string termTitle,string termGuid,bool isSelected)
        {
            this.termTitle = termTitle;
            this.termGuid = termGuid;
            this.isSelected = isSelected;
        }

        internal string TermTitle 
        { get { return termTitle; } }

        internal string TermGUID
        { get { return termGuid; } }

        internal bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// The fields are two strings and a bool, so the memberwise copy shares no mutable state
        /// with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
