/*
 * Implements a container that is transparent in paths. It adds no segment to GetCurrentPath and
 * passes search paths to its children without consuming a segment. A path through it is therefore
 * written as if its children hung directly from its parent. Its XML element is DummyNode, with no
 * name or status attributes.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    internal class DummyNode : BaseNode
    {
        private string nodeName = string.Empty;

        /// <summary>
        /// Unlike BranchNode, an empty name is accepted; only null is rejected.
        /// </summary>
        public DummyNode( string name, string[] columns)
            : base(columns)
        {
            if (name == null)
            {
                throw new ArgumentException("Name error!");
            }

            this.nodeName = name;
        }

        public override string GetNodeName()
        {
            return this.nodeName;
        }

        public override void AddSubNode(BaseNode toAddedNode)
        {
            if (toAddedNode != null)
            {
                // Stored before the parent link is set, so a duplicate name throws without
                // re-parenting the rejected node.
                base.subNodes.Add(toAddedNode.GetNodeName(), toAddedNode);
                toAddedNode.AddSuperiorNode(this);
            }
            else
            {
                throw new ArgumentNullException("toAddedNode");
            }
        }

        public override bool SetCheckedValue(bool value)
        {
            foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
            {
                node.Value.SetCheckedValue(value);
            }

            return true;
        }

        /// <summary>
        /// Only branch children are rendered beneath this element; leaf children produce nothing
        /// and no status is computed.
        /// </summary>
        public override XmlNode AppendTreeviewXmlNode(ref XmlNode rootXmlNode)
        {
            XmlNode node = rootXmlNode.OwnerDocument.CreateNode(XmlNodeType.Element, "DummyNode", "");

            BranchNode branch;
            foreach (KeyValuePair<string, BaseNode> child in this.subNodes)
            {
                branch = child.Value as BranchNode;
                if (branch != null)
                {
                    branch.AppendTreeviewXmlNode(ref node);
                }
            }

            rootXmlNode.AppendChild(node);

            return node;
        }

        public override string CreateBranchNodePath()
        {
            return this.GetCurrentPath();
        }


        /// <summary>
        /// Same bottom-up wrapping as in BranchNode, but the element added at this level carries no
        /// attributes.
        /// </summary>
        public override bool CreateTreeviewSuperiorXmlNode(ref XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                xmlDoc = new XmlDocument();
            }
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "DummyNode", "");


            if (xmlDoc.ChildNodes.Count == 1)
            {
                node.AppendChild(xmlDoc.ChildNodes[0]);

            }

            xmlDoc.AppendChild(node);

            if (this.superiorNode != null)
            {
                this.superiorNode.CreateTreeviewSuperiorXmlNode(ref xmlDoc);
            }

            return true;
        }

        /// <summary>
        /// Folds all children's statuses from the default value, giving that value when there are
        /// no children.
        /// </summary>
        public override NodeDisplayStatus GetNodeDisplayStatus()
        {
            NodeDisplayStatus nodeStatus = new NodeDisplayStatus();
            foreach (KeyValuePair<string, BaseNode> child in this.subNodes)
            {
                nodeStatus &= child.Value.GetNodeDisplayStatus();
            }
            return nodeStatus;
        }

        public override void InitializeStatus()
        {
            foreach (KeyValuePair<string, BaseNode> child in this.subNodes)
            {
                child.Value.InitializeStatus();
            }
        }

        /// <summary>
        /// Returns the parent's path unchanged, or an empty string at the root. A branch named A
        /// under a root DummyNode therefore gets "A", because Combine drops the empty side.
        /// </summary>
        public override string GetCurrentPath()
        {
            string thisNodePath = string.Empty;
            if (this.superiorNode != null)
            {
                thisNodePath = this.superiorNode.GetCurrentPath();
            }
            return thisNodePath;
        }

        /// <summary>
        /// Hands the whole path to each child, so the first segment is matched against the
        /// children's names rather than this node's.
        /// </summary>
        public override BaseNode FindOneNode(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            BaseNode result = null;
            foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
            {
                result = node.Value.FindOneNode(path);
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Searches every child with the unchanged path. Returns true for any non-empty path even
        /// when nothing matched.
        /// </summary>
        public override bool FindNodesCollection(string path, ref List<BaseNode> targetNodes)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (targetNodes == null)
            {
                targetNodes = new List<BaseNode>();
            }

            foreach (KeyValuePair<string, BaseNode> node in this.subNodes)
            {
                node.Value.FindNodesCollection(path, ref targetNodes);
            }

            return true;
        }
    }
}
