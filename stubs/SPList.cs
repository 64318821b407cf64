// Stand-in for SharePoint's server object model (Microsoft.SharePoint): lists and their columns, read
// from the List and Field elements of the site's site.xml.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using Microsoft.SharePoint.Taxonomy;

namespace Microsoft.SharePoint
{
    public class SPList
    {
        private readonly SPWeb web;
        private readonly XElement xml;

        internal SPList(SPWeb web, XElement xml)
        {
            this.web = web;
            this.xml = xml;
        }

        /// <summary>
        /// The list's Type attribute: DocumentLibrary, PictureLibrary, or a plain list otherwise.
        /// </summary>
        internal static SPList Create(SPWeb web, XElement xml)
        {
            switch ((string)xml.Attribute("Type"))
            {
                case "DocumentLibrary": return new SPDocumentLibrary(web, xml);
                case "PictureLibrary": return new SPPictureLibrary(web, xml);
                default: return new SPList(web, xml);
            }
        }

        public string Title
        {
            get { return (string)xml.Attribute("Title"); }
        }

        public Guid ID
        {
            get { return new Guid((string)xml.Attribute("ID")); }
        }

        public SPFieldCollection Fields
        {
            get
            {
                List<SPField> fields = new List<SPField>();
                foreach (XElement field in xml.Elements("Field"))
                    fields.Add(field.Attribute("TermSetId") != null ? new TaxonomyField(field) : new SPField(field));
                return new SPFieldCollection(fields);
            }
        }

        public SPFolder RootFolder
        {
            // This stub builds the URL from the title. In SharePoint, the root folder uses the
            // list's URL name, which can differ from its title.
            get { return new SPFolder(web.ServerRelativeUrl.TrimEnd('/') + "/" + Title, null); }
        }

        /// <summary>
        /// This stub's body is empty. In SharePoint, Update commits changes made to the list's
        /// properties.
        /// </summary>
        public void Update() { }
    }

    public class SPDocumentLibrary : SPList
    {
        internal SPDocumentLibrary(SPWeb web, XElement xml) : base(web, xml) { }
    }

    public class SPPictureLibrary : SPDocumentLibrary
    {
        internal SPPictureLibrary(SPWeb web, XElement xml) : base(web, xml) { }
    }

    public class SPField
    {
        internal readonly XElement Xml;

        internal SPField(XElement xml)
        {
            Xml = xml;
        }

        public string Title
        {
            get { return (string)Xml.Attribute("Title"); }
        }

        public Guid Id
        {
            get { return new Guid((string)Xml.Attribute("ID")); }
        }
    }

    public class SPFieldCollection : ReadOnlyCollection<SPField>
    {
        internal SPFieldCollection(IList<SPField> fields) : base(fields) { }

        public SPField GetField(string title)
        {
            foreach (SPField field in this)
            {
                if (field.Title == title)
                    return field;
            }
            throw new ArgumentException("Value does not fall within the expected range: no field '" + title + "'.");
        }
    }
}
