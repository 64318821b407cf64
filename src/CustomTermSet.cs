using System;
using System.Collections.Generic;

namespace Seltavex.SharePoint.BulkDocUpdate
{
    /// <summary>
    /// The terms of one taxonomy column, with whether the column takes several values.
    /// </summary>
    [Serializable]
    public class CustomTermSet:ICloneable
    {
        private string name = string.Empty;
        private string guid = string.Empty;
        private List<CustomTerm> terms = null;
        private bool allowMultiVal = false;

        public CustomTermSet(string name,string guid,List<CustomTerm> terms,bool allowMultiVal)
        {
            this.name = name;
            this.guid = guid;
            this.terms = terms;
            this.allowMultiVal = allowMultiVal;
        }

        internal string Name
        { get { return name; } }

        internal string Guid
        { get { return guid; } }

        internal List<CustomTerm> Terms
        { get { return terms; } }

        internal bool AllowMultiVal
        { get { return allowMultiVal; } }

        #region ICloneable Members

        /// <summary>
        /// Copies each term too, so the copy's IsSelected flags can change without touching this
        /// set.
        /// </summary>
        public object Clone()
        {
            List<CustomTerm> termsCopy = new List<CustomTerm>();
            foreach (CustomTerm term in terms)
                termsCopy.Add(term.Clone() as CustomTerm);
            return new CustomTermSet(name, guid, termsCopy, allowMultiVal);
        }

        #endregion
    }
}
