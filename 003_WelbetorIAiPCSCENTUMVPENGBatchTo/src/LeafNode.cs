using System.Collections.Generic;
using System.Xml;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Tree node that owns exactly one action key and its display status; it accepts only other
    /// leaf nodes as children.
    /// </summary>
    internal class LeafNode : BaseNode
    {
        /// <summary>
        /// 节点显示状态
        /// </summary>
        private NodeDisplayStatus nodeDisplayStatus;

        /// <summary>
        /// 对应Key
        /// </summary>
        private BaseActionKey key;

        /// <summary>
        /// get the set of checkbox operate result
        /// </summary>
        public NodeDisplayStatus NodeDisplayStatus
        {
            get { return nodeDisplayStatus; }
        }

        /// <summary>
        /// get the node's key
        /// </summary>
        /// <remarks>
        /// key is every textblock value
        /// </remarks>
        public BaseActionKey Key
        {
            get { return key; }
        }

        /// <summary>
        /// initinalze LeafNode
        /// </summary>
        /// <param name="actionKey"></param>
        /// <param name="columns"></param>
        public LeafNode(BaseActionKey actionKey, string[] columns)
            : base(columns)
        {
            //null is error
            if (actionKey == null)
            {
                throw new System.ArgumentNullException("actionKey");
            }

            key = actionKey;
            // Each leaf starts with a default display status until InitializeStatus or a run sets
            // one.
            nodeDisplayStatus = new NodeDisplayStatus();
        }

        /// <summary>
        /// get node's name
        /// </summary>
        /// <returns></returns>
        public override string GetNodeName()
        {
            // A key without a name yields an empty string, so callers never get null here.
            if (key.KeyName != null)
            {
                return key.KeyName;
            }

            return string.Empty;
        }

        /// <summary>
        /// 添加node到子节点
        /// </summary>
        public override void AddSubNode(BaseNode toAddedNode)
        {
            //is LeafNode
            if (toAddedNode is LeafNode)
            {
                // Children are keyed by node name, so adding a second child with the same name
                // throws from the dictionary before the parent link is set.
                subNodes.Add(toAddedNode.GetNodeName(), toAddedNode);
                toAddedNode.AddSuperiorNode(this);
            }
            //can't be attached
            else
            {
                Logger.SetLog(LogType.Error,
                    0ul,
                    "LeafNode",
                    "LeafNode can not attach node that be not LeafNode");
                throw new System.ArgumentException("subNode");
            }
        }

        public override XmlNode AppendTreeviewXmlNode(ref XmlNode rootXmlNode) { return null; }

        /// <summary>
        /// correct all items' checked status belong to the leafnode
        /// </summary>
        /// <param name="value">checked status</param>
        public override bool SetCheckedValue(bool value)
        {
            // The key takes the value first, then every child leaf gets the same value
            // recursively.
            key.CheckedStatus = value;
            foreach (KeyValuePair<string, BaseNode> item in subNodes)
            {
                item.Value.SetCheckedValue(value);
            }

            return true;
        }

        /// <summary>
        /// get current path
        /// </summary>
        /// <returns></returns>
        public override string CreateBranchNodePath()
        {
            // A leaf has no path segment of its own and reports its parent's path, so it needs a
            // superior node here.
            return superiorNode.CreateBranchNodePath();
        }

        /// <summary>
        /// for full refresh TreeView,all the Nodes can create a static structure
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public override bool CreateTreeviewSuperiorXmlNode(ref XmlDocument xmlDoc)
        {
            if (superiorNode != null)
            {
                // Only the parent chain is built; the leaf itself adds nothing to the document.
                superiorNode.CreateTreeviewSuperiorXmlNode(ref xmlDoc);
            }

            return true;
        }

        /// <summary>
        /// get current leafnode displaystatus
        /// </summary>
        /// <returns></returns>
        public override NodeDisplayStatus GetNodeDisplayStatus()
        {
            // Works on a clone so that combining child statuses never changes this node's own
            // stored status.
            NodeDisplayStatus tmpDisplayStatue = (NodeDisplayStatus)nodeDisplayStatus.Clone();
            foreach (KeyValuePair<string, BaseNode> item in subNodes)
            {
                // The result is this node's status combined with every child's status by the &
                // operator.
                tmpDisplayStatue &= item.Value.GetNodeDisplayStatus();
            }

            return tmpDisplayStatue;
        }

        /// <summary>
        /// recover current node status
        /// </summary>
        public override void InitializeStatus()
        {
            //递归所有LeafNode
            foreach (KeyValuePair<string, BaseNode> item in subNodes)
            {
                // Children are reset before this key's outcome is cleared.
                item.Value.InitializeStatus();
            }

            //clear item
            key.ClearOutcome();

            //initialize
            if (key.GetKeyCategory() == KeyCategory.Checker)
            {
                // A checked key shows as waiting, an unchecked one as reserved; a key that
                // is neither checker nor searcher keeps its current status.
                nodeDisplayStatus = new NodeDisplayStatus(key.CheckedStatus ?
                    NodeDisplayStatusType.CheckWaiting : NodeDisplayStatusType.CheckReserve);
            }
            else if (key.GetKeyCategory() == KeyCategory.Searcher)
            {
                nodeDisplayStatus = new NodeDisplayStatus(key.CheckedStatus ?
                    NodeDisplayStatusType.SearchWaiting : NodeDisplayStatusType.SearchReserve);
            }
        }

        /// <summary>
        /// set before check or search displaystate
        /// </summary>
        public void SetBeforeRunStatus()
        {
            if (key.GetKeyCategory() == KeyCategory.Checker)
            {
                nodeDisplayStatus = new NodeDisplayStatus(NodeDisplayStatusType.CheckRunning);
            }
            else if (key.GetKeyCategory() == KeyCategory.Searcher)
            {
                // Keys of any other category keep their current status.
                nodeDisplayStatus = new NodeDisplayStatus(NodeDisplayStatusType.SearchRunning);
            }
        }

        /// <summary>
        /// set aft check and search result for leafnode
        /// </summary>
        /// <param name="isSuccessful">monitor check result</param>
        public void SetAfterRunStatus(bool isSuccessful)
        {
            // The key decides the result status from the run outcome.
            nodeDisplayStatus = key.GetOutcomeStatus(isSuccessful);
        }
    }
}
