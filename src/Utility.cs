/*
 * Provides the SharePoint helpers for bulk upload: building an XML map of a list's managed
 * metadata fields and terms, creating library folder paths, uploading a file and tagging it with
 * chosen terms, listing document libraries, and writing text to a local file. CreatePropertyMap
 * produces the XML shape that UploadFiles reads back: TermSet elements named by field title, each
 * holding Term children with GUID and IsSelected attributes. CreateDirectory returns a folder URL
 * ending in a slash, which UploadFiles takes as webPath and appends the file name to.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Taxonomy;
using System.Xml.Linq;
using System.IO;
using System.Collections;


namespace Seltavex.SharePoint.BulkDocUpdate
{
    class Utility
    {
        /// <summary>
        /// The file is added at webPath plus its file name, then checked in, published and approved
        /// with any failure ignored. Tagging comes after, so terms are still applied when those
        /// steps fail. icount rises once per file.
        /// </summary>
        internal static void UploadFiles(string filePath, string webPath, SPDocumentLibrary spDocLib, SPSite spSite, SPWeb spWeb,IEnumerable<XElement> xTermSets, ref int icount)
        {
            SPFile file;
            using (FileStream fileStream = File.OpenRead(filePath))
                file = spWeb.Files.Add(webPath + Path.GetFileName(filePath), fileStream);
            SPListItem item = file.Item;
            try
            {
                file.CheckIn("Checked In");
                file.Publish("Published");
                file.Approve("Approve");
            }
            catch { }
            file.Update();

            if (xTermSets != null)
            {
                foreach (XElement xTermSet in xTermSets)
                {
                    // Each TermSet's Name attribute must name a field on the item. That field's
                    // SspId and TermSetId lead to the term store and term set in which the term
                    // GUIDs are resolved.
                    TaxonomyField mtdField = (TaxonomyField)item.Fields.GetField(xTermSet.Attribute("Name").Value);
                    TaxonomySession tSession = new TaxonomySession(spSite);
                    TermStore tStore = tSession.TermStores[mtdField.SspId];
                    TermSet tSet = tStore.GetTermSet(mtdField.TermSetId);
                    List<Term> terms = new List<Term>();

                    foreach (XElement xTerm in xTermSet.Elements("Term"))
                    {
                        if (Convert.ToBoolean(xTerm.Attribute("IsSelected").Value))
                            terms.Add(tSet.GetTerm(new Guid(xTerm.Attribute("GUID").Value)));
                    }

                    // With no selected terms the field is left as it was. A single-value field
                    // takes only the first selected term, so if three are ticked only the first in
                    // XML order is stored.
                    if (terms.Count > 0)
                    {
                        if (mtdField.AllowMultipleValues)
                            mtdField.SetFieldValue(item, terms);
                        else
                            mtdField.SetFieldValue(item, terms[0]);
                    }
                }
            }

            // SystemUpdate saves the term values without creating a new version or changing the
            // modified-by information.
            item.SystemUpdate();
            spDocLib.Update();
            spWeb.Update();
            icount++;
        }



        /// <summary>
        /// Creates each prefix of a slash-separated path in turn, parent first. For dirPath A/B and
        /// webRootFolder Root, it adds library URL/Root/A/ and then library URL/Root/A/B/, and
        /// returns library URL/Root/A/B/. icount rises once per call, not once per level.
        /// </summary>
        internal static string CreateDirectory(string dirPath, string webRootFolder, SPDocumentLibrary spDocLib, SPSite spSite, SPWeb spWeb, ref int icount)
        {
            string spDocLibraryUrl = string.Empty;
            string spAbsoluteUrl = string.Empty;
            spDocLibraryUrl = spDocLib.RootFolder.ServerRelativeUrl;
            spAbsoluteUrl = spSite.MakeFullUrl(spDocLibraryUrl);
            SPFolder spFolder = null;
            string relativeUrl = string.Empty;

            string[] dirs = dirPath.Split('/');
            string newDirPath = string.Empty;
            for (int j = 0; j < dirs.Length; j++)
            {
                newDirPath = newDirPath + "/" + dirs[j];
                if (string.IsNullOrEmpty(webRootFolder))
                    relativeUrl = spAbsoluteUrl + newDirPath;
                else
                    relativeUrl = spAbsoluteUrl + "/" + webRootFolder + newDirPath;

                if (!relativeUrl.EndsWith("/")) relativeUrl += "/";

                spFolder = spWeb.Folders.Add(relativeUrl);

                // A failure to set moderation is ignored, and the item and folder are still saved.
                try
                {
                    SPModerationInformation moderation = spFolder.Item.ModerationInformation;
                    moderation.Comment = string.Format("This folder has been approved the {0}", DateTime.Now);
                    moderation.Status = SPModerationStatusType.Approved;
                }
                catch { }

                spFolder.Item.Update();
                spFolder.Update();
            }
            spWeb.Update();
            icount++;

            if (!string.IsNullOrEmpty(webRootFolder))
                return spAbsoluteUrl + "/" + webRootFolder + "/" + dirPath + "/";
            else
                return spAbsoluteUrl + "/" + dirPath + "/";
        }


        internal static void WriteFile(string content, string filePath, bool appendToFile)
        {
            // The directory check runs only when filePath has a directory part, so a bare file
            // name is written to the current directory.
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(filePath)) && !Directory.Exists(Path.GetDirectoryName(filePath)))
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            if (!File.Exists(filePath))
            {
                FileStream fileStreamCreate = File.Create(filePath);
                fileStreamCreate.Close();
                fileStreamCreate.Dispose();
            }

            // With appendToFile false the existing contents are replaced; with true the text is
            // added at the end.
            StreamWriter writer = new StreamWriter(filePath, appendToFile);
            writer.Write(content);
            writer.Close();
            writer.Dispose();
        }

        internal static XElement CreatePropertyMap(SPWeb spWeb, SPList spList)
        {
            XElement rootElement = new XElement("Root");

            XElement xElement_Web = new XElement("WebUrl");
            xElement_Web.Value = spWeb.Site.Url;
            xElement_Web.SetAttributeValue("GUID", spWeb.ID.ToString());
            rootElement.Add(xElement_Web);

            XElement xElement_List = new XElement("ListName");
            xElement_List.Value = spList.Title;
            xElement_List.SetAttributeValue("GUID", spList.ID.ToString());
            rootElement.Add(xElement_List);

            foreach (SPField field in spList.Fields)
            {
                // This exact-type test skips fields whose type only derives from TaxonomyField.
                if (field.GetType() == typeof(TaxonomyField))
                {
                    XElement xTermSetElement = new XElement("TermSet");
                    xTermSetElement.SetAttributeValue("Name", field.Title);
                    xTermSetElement.SetAttributeValue("GUID", field.Id);

                    TaxonomyField mtdField = field as TaxonomyField;
                    TaxonomySession tSession = new TaxonomySession(spWeb.Site);
                    TermStore tStore = tSession.TermStores[mtdField.SspId];
                    TermSet tSet = tStore.GetTermSet(mtdField.TermSetId);
                    TermCollection termColl = tSet.GetAllTerms();
                    xTermSetElement.SetAttributeValue("MultiValueAllowed", mtdField.AllowMultipleValues);

                    foreach (Term term in termColl)
                    {
                        XElement xTermElement = new XElement("Term");
                        xTermElement.Value = term.Name;
                        xTermElement.SetAttributeValue("GUID", term.Id);
                        // Every term starts unselected. IsSelected is the flag UploadFiles later
                        // reads to decide which terms to apply.
                        xTermElement.SetAttributeValue("IsSelected", false);
                        xTermSetElement.Add(xTermElement);
                    }
                    rootElement.Add(xTermSetElement);
                }
            }

            return rootElement;
        }

        internal static List<string> GetDocumentLibraries(SPWeb spWeb)
        {
            List<string> docLibs = new List<string>();
            foreach (SPList spList in spWeb.Lists)
            {
                // Only lists whose type is exactly SPDocumentLibrary are kept, not subclasses of
                // it, and the result holds titles rather than list objects.
                if (typeof(SPDocumentLibrary) == spList.GetType())
                    docLibs.Add(spList.Title);
            }

            return docLibs;
        }
    }
}
