/*
 * Event data carrying the XmlDocument that describes tree-view display status; the constructor
 * rejects null and nothing else writes the field, so the read-only property never returns null.
 */
using System;
using System.Xml;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public class TreeviewDisplayStatusChangedEventArgs : EventArgs
    {
        public XmlDocument TreeviewDisplayStatusXmlDoc
        {
            get { return treeviewDisplayStatusXmlDoc; }
        }

        public TreeviewDisplayStatusChangedEventArgs(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("XmlDoc");
            }

            // Keeps the caller's document reference without copying it, so later changes by the
            // caller show through.
            treeviewDisplayStatusXmlDoc = xmlDoc;
        }

        XmlDocument treeviewDisplayStatusXmlDoc;
    }
}
