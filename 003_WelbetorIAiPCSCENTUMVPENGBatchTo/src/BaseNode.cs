/*
 * Defines the shared behaviour of a named node tree addressed by backslash-separated paths. Each
 * node keeps its children in a dictionary keyed by child name. It also keeps a back-link to its
 * parent, which AddSuperiorNode sets when a subclass's AddSubNode attaches the node.
 * GetCurrentPath climbs those back-links, while FindOneNode and FindNodesCollection walk down the
 * children, consuming one path segment per level. The column names given at construction head the
 * table XML that GetSubnodesListXml builds from the leaf children.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Text.RegularExpressions;

    internal abstract class BaseNode
    {
        /// <summary>
        /// Children keyed by their GetNodeName value; subclasses insert with Dictionary.Add, so a
        /// second child with the same name throws instead of replacing the first.
        /// </summary>
        protected Dictionary<string, BaseNode> subNodes;
        /// <summary>
        /// Parent link, null for a root; GetCurrentPath and CreateTreeviewSuperiorXmlNode climb
        /// through it.
        /// </summary>
        protected BaseNode superiorNode;
        /// <summary>
        /// Column headers written by GetSubnodesListXml; the constructor rejects null, so that loop
        /// always has an array.
        /// </summary>
        protected string[] columnNames;

        public static char PATH_SEPARATOR_CHAR
        {
            get { return '\\'; }
        }

        public BaseNode(string[] columns)
        {
            if (columns == null)
            {
                throw new ArgumentNullException("columns");
            }

            this.columnNames = columns;

            this.superiorNode = null;

            this.subNodes = new Dictionary<string, BaseNode>();
        }

        /// <summary>
        /// Joins two segments with exactly one separator at the joint: "A\" and "\B" give "A\B". An
        /// empty side yields the other side alone, so a parent with an empty path adds nothing.
        /// Either argument being null gives an empty string.
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            string combinedPath = string.Empty;

            if (path1 == null || path2 == null)
            {
                return string.Empty;
            }

            path1 = path1.TrimEnd(new char[] { PATH_SEPARATOR_CHAR });

            path2 = path2.TrimStart(new char[] { PATH_SEPARATOR_CHAR });

            if (path1 == string.Empty && path2 == string.Empty)
            {
                combinedPath = string.Empty;
            }
            else if (path1 != string.Empty && path2 == string.Empty)
            {
                combinedPath = path1;
            }
            else if (path1 == string.Empty && path2 != string.Empty)
            {
                combinedPath = path2;
            }
            else if (path1 != string.Empty && path2 != string.Empty)
            {
                combinedPath = path1 + PATH_SEPARATOR_CHAR + path2;
            }

            return combinedPath;
        }

        /// <summary>
        /// Joins every element with the separator and trims trailing separators, so {"A","B"} gives
        /// "A\B". A single null or empty element makes the whole result empty.
        /// </summary>
        public static string Combine(string[] pathFileds)
        {
            StringBuilder combinedPath = new StringBuilder();
            foreach (string pathSubItem in pathFileds)
            {
                if (string.IsNullOrEmpty(pathSubItem))
                {
                    return string.Empty;
                }
                combinedPath.Append(pathSubItem);
                combinedPath.Append(PATH_SEPARATOR_CHAR);
            }
            return combinedPath.ToString().TrimEnd(new char[] { PATH_SEPARATOR_CHAR });
        }

        public abstract string GetNodeName();

        /// <summary>
        /// Recurses to the root and joins names on the way back: a node C under B under A returns
        /// "A\B\C".
        /// </summary>
        public virtual string GetCurrentPath()
        {
            string thisNodePath = string.Empty;
            if (this.superiorNode != null)
            {
                thisNodePath = Combine(this.superiorNode.GetCurrentPath(), this.GetNodeName());
            }
            else
            {
                thisNodePath = this.GetNodeName();
            }

            return thisNodePath;
        }

        public abstract void AddSubNode(BaseNode toAddedNode);

        /// <summary>
        /// Compares the first segment to this node's name with ordinal equality; outer separators
        /// are trimmed first, so "\A\" acts like "A". On a match the segment and one separator are
        /// removed and each child is tried until one returns non-null: for "A\B\C" on node A, the
        /// children receive "B\C".
        /// </summary>
        public virtual BaseNode FindOneNode(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            path = path.Trim(new char[] { PATH_SEPARATOR_CHAR });
            BaseNode result = null;
            string[] subPaths = path.Split(new char[] { PATH_SEPARATOR_CHAR });
            if (this.GetNodeName() == subPaths[0])
            {
                if (subPaths.Length == 1)
                {
                    result = this;
                }
                else
                {
                    foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
                    {
                        result = node.Value.FindOneNode(path.Remove(0, subPaths[0].Length + 1));
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// A "*" segment matches any node with a non-empty name. Any other segment is a regular
        /// expression tested with the unanchored Regex.IsMatch, so "FI" matches "FIC100" and "XFI"
        /// alike. Every child is searched, and each node matching the last segment is added. The
        /// result is true for any non-empty path, even when nothing matched.
        /// </summary>
        public virtual bool FindNodesCollection(string path, ref List<BaseNode> targetNodes)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            path = path.Trim(new char[] { PATH_SEPARATOR_CHAR });

            // Creating the list here lets all recursive calls append to one shared list through
            // the ref parameter.
            if (targetNodes == null)
            {
                targetNodes = new List<BaseNode>();
            }

            string[] subPaths = path.Split(new char[] { PATH_SEPARATOR_CHAR });

            if ((this.GetNodeName().Length > 0 && subPaths[0] == "*")
                || (subPaths[0] != "*" && Regex.IsMatch(this.GetNodeName(), subPaths[0])))
            {
                if (subPaths.Length == 1)
                {
                    targetNodes.Add(this);
                }
                else
                {
                    foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
                    {
                        node.Value.FindNodesCollection(path.Remove(0, (subPaths[0].Length + 1)), ref targetNodes);
                    }
                }
            }

            return true;
        }

        public abstract XmlNode AppendTreeviewXmlNode(ref XmlNode rootXmlNode);

        public void AddSuperiorNode(BaseNode node)
        {
            this.superiorNode = node;
        }

        public abstract string CreateBranchNodePath();

        /// <summary>
        /// Visits only direct leaf children; branch children are not descended into. For each
        /// checked leaf, its own checked children are gathered first, so they precede it in the
        /// list.
        /// </summary>
        public void GetCheckedActionKey(ref List<LeafNode> checkedNodesCollection)
        {
            if (checkedNodesCollection == null)
            {
                checkedNodesCollection = new List<LeafNode>();
            }
            foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
            {
                if (node.Value is LeafNode)
                {
                    if (((LeafNode)node.Value).Key.CheckedStatus)
                    {
                        ((LeafNode)node.Value).GetCheckedActionKey(ref checkedNodesCollection);
                        checkedNodesCollection.Add((LeafNode)node.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces whatever listXmlDoc referred to with a new document holding Table, Columns (one
        /// Column per column name) and Records. Records gets one Items element per leaf child, with
        /// IsChecked and Status attributes plus the elements its key appends. Non-leaf children get
        /// no record, and the method always returns true.
        /// </summary>
        public bool GetSubnodesListXml(ref XmlDocument listXmlDoc)
        {
            listXmlDoc = new XmlDocument();
            XmlNode table = listXmlDoc.CreateNode(XmlNodeType.Element, "Table", "");
            listXmlDoc.AppendChild(table);

            XmlNode columns = listXmlDoc.CreateNode(XmlNodeType.Element, "Columns", "");
            table.AppendChild(columns);
            XmlNode column = null;
            foreach (string columnName in this.columnNames)
            {
                column = listXmlDoc.CreateNode(XmlNodeType.Element, "Column", "");
                column.InnerText = columnName;
                columns.AppendChild(column);
            }

            XmlNode records = listXmlDoc.CreateNode(XmlNodeType.Element, "Records", "");
            table.AppendChild(records);
            //LeafNode
            LeafNode leafNode;
            XmlNode itemNode;
            XmlAttribute xa;
            XmlAttribute xa2;
            foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
            {
                leafNode = node.Value as LeafNode;
                if (leafNode != null)
                {
                    itemNode = table.OwnerDocument.CreateNode(XmlNodeType.Element, "Items", "");
                    records.AppendChild(itemNode);
                    xa = table.OwnerDocument.CreateAttribute("IsChecked");

                    xa.Value = leafNode.Key.CheckedStatus.ToString();
                    itemNode.Attributes.Append(xa);

                    xa2 = table.OwnerDocument.CreateAttribute("Status");
                    xa2.Value = leafNode.NodeDisplayStatus.ToString();
                    itemNode.Attributes.Append(xa2);
                    leafNode.Key.AppendKeyXmlNode(ref itemNode);
                }
            }

            return true;
        }

        public abstract bool SetCheckedValue(bool value);
        public abstract bool CreateTreeviewSuperiorXmlNode(ref XmlDocument xmlDoc);

        public abstract NodeDisplayStatus GetNodeDisplayStatus();

        public abstract void InitializeStatus();
    }
}
