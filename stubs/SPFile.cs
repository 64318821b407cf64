// Stand-in for SharePoint's server object model (Microsoft.SharePoint): files and folders of a list,
// kept as real files and folders under the list's folder. What an item's Update or SystemUpdate saves
// (its taxonomy terms, check-in, publish and approve comments, moderation status and comment) goes to
// NAME.item.xml beside the file or folder.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    public class SPFileCollection
    {
        private readonly SPWeb web;

        internal SPFileCollection(SPWeb web)
        {
            this.web = web;
        }

        public SPFile Add(string urlOfFile, Stream file)
        {
            SPList list;
            string path = web.LocalPath(urlOfFile, out list);
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                throw new DirectoryNotFoundException("The folder of \"" + urlOfFile + "\" does not exist.");
            using (FileStream target = File.Create(path))
                file.CopyTo(target);
            return new SPFile(new SPListItem(list, path));
        }
    }

    public class SPFile
    {
        private readonly SPListItem item;

        internal SPFile(SPListItem item)
        {
            this.item = item;
        }

        public SPListItem Item
        {
            get { return item; }
        }

        /// <summary>
        /// SharePoint checks the file in as soon as CheckIn is called. This stub only records the
        /// comment on the item, and nothing is kept until the item's Update or SystemUpdate runs.
        /// </summary>
        public void CheckIn(string comment)
        {
            item.Data.SetAttributeValue("CheckIn", comment);
        }

        public void Publish(string comment)
        {
            item.Data.SetAttributeValue("Publish", comment);
        }

        public void Approve(string comment)
        {
            item.Data.SetAttributeValue("Approve", comment);
        }

        public void Update()
        {
            item.Update();
        }
    }

    public class SPFolderCollection
    {
        private readonly SPWeb web;

        internal SPFolderCollection(SPWeb web)
        {
            this.web = web;
        }

        public SPFolder Add(string url)
        {
            SPList list;
            string path = web.LocalPath(url, out list);
            Directory.CreateDirectory(path);
            return new SPFolder(web.ServerRelative(url), new SPListItem(list, path));
        }
    }

    public class SPFolder
    {
        private readonly string serverRelativeUrl;
        private readonly SPListItem item;

        internal SPFolder(string serverRelativeUrl, SPListItem item)
        {
            this.serverRelativeUrl = serverRelativeUrl;
            this.item = item;
        }

        public string ServerRelativeUrl
        {
            get { return serverRelativeUrl; }
        }

        public SPListItem Item
        {
            get { return item; }
        }

        public void Update()
        {
            item.Update();
        }
    }

    public class SPListItem
    {
        private readonly SPFieldCollection fields;
        private readonly string path;
        private SPModerationInformation moderation;
        internal readonly XElement Data = new XElement("Item");

        internal SPListItem(SPList list, string path)
        {
            fields = list.Fields;
            this.path = path;
        }

        public SPFieldCollection Fields
        {
            get { return fields; }
        }

        public SPModerationInformation ModerationInformation
        {
            get { return moderation ?? (moderation = new SPModerationInformation()); }
        }

        /// <summary>
        /// Replaces the value of the field named by the element's Title attribute.
        /// </summary>
        internal void SetValue(XElement field)
        {
            Data.Elements("Field").Where(f => (string)f.Attribute("Title") == (string)field.Attribute("Title")).Remove();
            Data.Add(field);
        }

        public void Update()
        {
            Save();
        }

        /// <summary>
        /// Does exactly what Update does in this stub. In SharePoint, SystemUpdate saves without
        /// changing the Modified and Modified By values or adding a version.
        /// </summary>
        public void SystemUpdate()
        {
            Save();
        }

        private void Save()
        {
            if (moderation != null)
            {
                Data.SetAttributeValue("ModerationStatus", moderation.Status);
                Data.SetAttributeValue("ModerationComment", moderation.Comment);
            }
            Data.Save(path + ".item.xml");
        }
    }

    public class SPModerationInformation
    {
        public string Comment { get; set; }

        public SPModerationStatusType Status { get; set; }
    }

    /// <summary>
    /// Only Approved exists in this stub; SharePoint's enum also has Denied, Pending, Draft and
    /// Scheduled.
    /// </summary>
    public enum SPModerationStatusType
    {
        Approved
    }
}
