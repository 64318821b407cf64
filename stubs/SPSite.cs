// Stand-in for SharePoint's server object model (Microsoft.SharePoint): a site kept in a local folder.
// The environment variable SHAREPOINT_STANDIN_ROOT names the root folder; the site URL http://HOST/PATH
// opens ROOT/HOST/PATH, whose site.xml holds the web's ID, its lists with their columns, and the term
// stores. A list's files and folders are kept in the folder of the list's title beside site.xml.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        private readonly Uri uri;
        internal readonly string Folder;
        internal readonly XElement Xml;

        public SPSite(string url)
        {
            uri = new Uri(url.TrimEnd('/'));
            Folder = Path.Combine(Environment.GetEnvironmentVariable("SHAREPOINT_STANDIN_ROOT") ?? string.Empty,
                                  uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).Trim('/'));
            string siteFile = Path.Combine(Folder, "site.xml");
            if (!File.Exists(siteFile))
                throw new FileNotFoundException("There is no Web named \"" + url + "\".", siteFile);
            Xml = XElement.Load(siteFile);
        }

        public string Url
        {
            get { return uri.GetLeftPart(UriPartial.Path); }
        }

        public SPWeb OpenWeb()
        {
            return new SPWeb(this, Uri.UnescapeDataString(uri.AbsolutePath));
        }

        public string MakeFullUrl(string serverRelativeUrl)
        {
            return uri.GetLeftPart(UriPartial.Authority) + serverRelativeUrl;
        }

        public void Dispose() { }
    }

    public class SPWeb : IDisposable
    {
        private readonly SPSite site;
        private readonly string serverRelativeUrl;
        private readonly SPListCollection lists;

        internal SPWeb(SPSite site, string serverRelativeUrl)
        {
            this.site = site;
            this.serverRelativeUrl = serverRelativeUrl;
            List<SPList> all = new List<SPList>();
            foreach (XElement list in site.Xml.Elements("List"))
                all.Add(SPList.Create(this, list));
            lists = new SPListCollection(all);
        }

        public Guid ID
        {
            get { return new Guid((string)site.Xml.Attribute("ID")); }
        }

        public SPSite Site
        {
            get { return site; }
        }

        public string ServerRelativeUrl
        {
            get { return serverRelativeUrl; }
        }

        public SPListCollection Lists
        {
            get { return lists; }
        }

        public SPFileCollection Files
        {
            get { return new SPFileCollection(this); }
        }

        public SPFolderCollection Folders
        {
            get { return new SPFolderCollection(this); }
        }

        public bool AllowUnsafeUpdates { get; set; }

        public void Update() { }

        public void Dispose() { }

        /// <summary>
        /// The server-relative form of an absolute or server-relative URL, with no trailing "/".
        /// </summary>
        internal string ServerRelative(string url)
        {
            return Uri.UnescapeDataString(new Uri(new Uri(site.Url), url).AbsolutePath).TrimEnd('/');
        }

        /// <summary>
        /// The local path of a URL inside one of the web's lists; the list's own folder is made
        /// when it is missing, as a list's root folder always exists.
        /// </summary>
        internal string LocalPath(string url, out SPList list)
        {
            string path = ServerRelative(url);
            foreach (SPList candidate in lists)
            {
                string root = candidate.RootFolder.ServerRelativeUrl;
                if (path.Equals(root, StringComparison.OrdinalIgnoreCase) || path.StartsWith(root + "/", StringComparison.OrdinalIgnoreCase))
                {
                    list = candidate;
                    string listFolder = Path.Combine(site.Folder, candidate.Title);
                    Directory.CreateDirectory(listFolder);
                    return Path.Combine(listFolder, path.Substring(root.Length).TrimStart('/'));
                }
            }
            throw new ArgumentException("No list of this web holds \"" + url + "\".");
        }
    }

    public class SPListCollection : ReadOnlyCollection<SPList>
    {
        internal SPListCollection(IList<SPList> lists) : base(lists) { }

        public SPList this[string title]
        {
            get
            {
                foreach (SPList list in this)
                {
                    if (list.Title == title)
                        return list;
                }
                throw new ArgumentException("List '" + title + "' does not exist at site with URL.");
            }
        }
    }
}
