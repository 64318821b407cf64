// Stand-in for SharePoint's server object model (Microsoft.SharePoint.Taxonomy): taxonomy columns and
// the term stores of the site's site.xml, with terms nested in terms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Taxonomy
{
    public class TaxonomyField : SPField
    {
        internal TaxonomyField(XElement xml) : base(xml) { }

        public Guid SspId
        {
            get { return new Guid((string)Xml.Attribute("TermStoreId")); }
        }

        public Guid TermSetId
        {
            get { return new Guid((string)Xml.Attribute("TermSetId")); }
        }

        public bool AllowMultipleValues
        {
            get { return (bool)Xml.Attribute("AllowMultipleValues"); }
        }

        public void SetFieldValue(SPListItem item, Term term)
        {
            SetFieldValue(item, new[] { term });
        }

        public void SetFieldValue(SPListItem item, IEnumerable<Term> terms)
        {
            XElement value = new XElement("Field", new XAttribute("Title", Title));
            foreach (Term term in terms)
                value.Add(new XElement("Term", new XAttribute("ID", term.Id), term.Name));
            item.SetValue(value);
        }
    }

    public class TaxonomySession
    {
        private readonly Dictionary<Guid, TermStore> termStores = new Dictionary<Guid, TermStore>();

        public TaxonomySession(SPSite site)
        {
            foreach (XElement store in site.Xml.Elements("TermStore"))
                termStores.Add(new Guid((string)store.Attribute("ID")), new TermStore(store));
        }

        public IDictionary<Guid, TermStore> TermStores
        {
            get { return termStores; }
        }
    }

    public class TermStore
    {
        private readonly XElement xml;

        internal TermStore(XElement xml)
        {
            this.xml = xml;
        }

        public TermSet GetTermSet(Guid id)
        {
            foreach (XElement termSet in xml.Elements("TermSet"))
            {
                if (new Guid((string)termSet.Attribute("ID")) == id)
                    return new TermSet(termSet);
            }
            return null;
        }
    }

    public class TermSet
    {
        private readonly XElement xml;

        internal TermSet(XElement xml)
        {
            this.xml = xml;
        }

        public Term GetTerm(Guid id)
        {
            foreach (Term term in GetAllTerms())
            {
                if (term.Id == id)
                    return term;
            }
            return null;
        }

        /// <summary>
        /// Every term of the set, nested ones too, as one flat sequence in document order.
        /// </summary>
        public TermCollection GetAllTerms()
        {
            List<Term> terms = new List<Term>();
            foreach (XElement term in xml.Descendants("Term"))
                terms.Add(new Term(term));
            return new TermCollection(terms);
        }
    }

    public class TermCollection : ReadOnlyCollection<Term>
    {
        internal TermCollection(IList<Term> terms) : base(terms) { }
    }

    public class Term
    {
        private readonly XElement xml;

        internal Term(XElement xml)
        {
            this.xml = xml;
        }

        public Guid Id
        {
            get { return new Guid((string)xml.Attribute("ID")); }
        }

        public string Name
        {
            get { return (string)xml.Attribute("Name"); }
        }
    }
}
