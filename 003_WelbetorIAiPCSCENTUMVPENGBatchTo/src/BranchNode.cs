/*
 * Implements the named tree node, the kind that adds a segment to paths. GetNodeDisplayStatus and
 * AppendTreeviewXmlNode fold the statuses of all children with the & operator.
 * CreateTreeviewSuperiorXmlNode builds an XML chain from this node up to the root by wrapping the
 * document's existing element at each level. Checked values and status resets are pushed down to
 * every descendant.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    internal class BranchNode : BaseNode
    {
        private string nodeName;

        /// <summary>
        /// The name must be non-empty; it becomes this node's key in the parent's dictionary and
        /// its path segment.
        /// </summary>
        public BranchNode(string name, string[] columns)
            : base(columns)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Name error!");
            }

            this.nodeName = name;
        }

        public override string GetNodeName()
        {
            return this.nodeName;
        }

        /// <summary>
        /// The child is stored before its parent link is set, so when a duplicate name makes
        /// Dictionary.Add throw, the rejected node keeps its previous parent.
        /// </summary>
        public override void AddSubNode(BaseNode toAddedNode)
        {
            if (toAddedNode != null)
            {
                base.subNodes.Add(toAddedNode.GetNodeName(), toAddedNode);
                toAddedNode.AddSuperiorNode(this);
            }
            else
            {
                throw new ArgumentNullException("toAddedNode");
            }
        }

        public override string CreateBranchNodePath()
        {
            return this.GetCurrentPath();
        }

        /// <summary>
        /// Recurses first so each branch child's element sits inside this Node element, then adds
        /// status and name attributes and appends the element under rootXmlNode. The status starts
        /// at None and is folded with each branch child's status, parsed back from that child's
        /// status attribute, and with each leaf child's status. Leaves add no elements here.
        /// </summary>
        public override XmlNode AppendTreeviewXmlNode(ref XmlNode rootXmlNode)
        {
            XmlNode node = rootXmlNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Node", "");
            NodeDisplayStatus curNodeStatus = new NodeDisplayStatus(NodeDisplayStatusType.None);
            BranchNode branch;
            XmlNode subNode;
            NodeDisplayStatus subStatus;
            XmlAttribute subNodeStatus;
            LeafNode leaf;
            foreach (KeyValuePair<string, BaseNode> child in this.subNodes)
            {
                branch = child.Value as BranchNode;
                if (branch != null)
                {
                    subNode = branch.AppendTreeviewXmlNode(ref node);
                    if (subNode != null)
                    {
                        subStatus = new NodeDisplayStatus();
                        subNodeStatus = subNode.Attributes.GetNamedItem("status") as XmlAttribute;
                        if (subNodeStatus != null)
                        {
                            subStatus.FromString(subNodeStatus.Value);
                            subStatus.FromString(subNode.Attributes["status"].Value);
                            curNodeStatus &= subStatus;
                        }
                        
                    }
                }
                leaf = child.Value as LeafNode;
                if (leaf != null)
                {
                    curNodeStatus &= leaf.GetNodeDisplayStatus();
                }
            }

            XmlAttribute status = rootXmlNode.OwnerDocument.CreateAttribute("status");
            node.Attributes.Append(status);
            node.Attributes["status"].Value = curNodeStatus.ToString();

            XmlAttribute name = rootXmlNode.OwnerDocument.CreateAttribute("name");
            node.Attributes.Append(name);
            node.Attributes["name"].Value = this.GetNodeName();

            rootXmlNode.AppendChild(node);

            return node;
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
        /// Builds the ancestor chain bottom-up: the element made here takes the document's single
        /// existing element as its child, becomes the new root, and the parent repeats the step.
        /// Called on C under B under A with an empty document, the result is A containing B
        /// containing C.
        /// </summary>
        public override bool CreateTreeviewSuperiorXmlNode(ref XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                 xmlDoc = new XmlDocument();
            }
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "Node", "");

            XmlAttribute status = xmlDoc.CreateAttribute("status");
            status.Value = this.GetNodeDisplayStatus().ToString();
            node.Attributes.Append(status);

            XmlAttribute name = xmlDoc.CreateAttribute("name");
            name.Value = this.GetNodeName();
            node.Attributes.Append(name);

            if (xmlDoc.ChildNodes.Count == 1)
            {
                // Moving the current root into the new element removes it from the document,
                // leaving room for the new element as the only root.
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
        /// Folds every child's status starting from the default-constructed value, which is also
        /// the result when there are no children.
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

    }
}
