#region Using directives

using System;

using Welbetor.IA.iPCS.Platform.Infra.Common;

#endregion

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// A wrapping class for display status of node in project data tree for cross reference.
    /// </summary>
    internal class NodeDisplayStatus : ICloneable, IComparable
    {
        /// <summary>
        /// Current display status type of a node in project data tree.
        /// </summary>
        private NodeDisplayStatusType statusType;

        #region public property

        /// <summary>
        ///  Current display status type of a node in project data tree.
        /// </summary>
        public NodeDisplayStatusType StatusType
        {
            get
            {
                // Access goes through a lock on this instance, so outside code that locks the same
                // object blocks these accessors.
                lock (this)
                {
                    return this.statusType;
                }
            }

            set
            {
                lock (this)
                {
                    this.statusType = value;
                }
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// Default constructor.
        /// </summary>
        public NodeDisplayStatus()
        {
            this.statusType = NodeDisplayStatusType.None;
        }

        /// <summary>
        /// Constructor for import a value of NodeDisplayStatusType type.
        /// </summary>
        /// <param name="type">the specified display status type</param>
        public NodeDisplayStatus(NodeDisplayStatusType type)
        {
            this.statusType = type;
        }

        /// <summary>
        /// Implementation for override a default ToString() for return the string name of current status type.
        /// </summary>
        /// <returns>string name of current status type</returns>
        public override string ToString()
        {
            // Enum.GetName returns null for a value with no defined name, such as one cast from an
            // integer; that case yields an empty string.
            string result = Enum.GetName(typeof(NodeDisplayStatusType), this.StatusType);
            return result == null ? String.Empty : result;
        }

        /// <summary>
        /// Set current NodeDisplayStatus object from specified string expression.
        /// </summary>
        /// <param name="typeName">string name of status type</param>
        /// <returns>execution result</returns>
        public bool FromString(string typeName)
        {
            // A null or empty name fails and logs, and the current status stays as it was.
            if (typeName != null && typeName != String.Empty)
            {
                object result = null;

                try
                {
                    // Enum.Parse here is case-sensitive and also accepts a numeric string, which
                    // can give a value with no defined name.
                    result = Enum.Parse(typeof(NodeDisplayStatusType), typeName);
                }
                catch (ArgumentException)
                {
                    // An unknown name lands here; the status is left unchanged.
                    Logger.SetLog(LogType.LOG, 0, "NodeDisplayStatus", "Type name error.");
                    return false;
                }

                if (result != null)
                {
                    this.StatusType = (NodeDisplayStatusType)result;
                    return true;
                }
            }

            Logger.SetLog(LogType.LOG, 0, "NodeDisplayStatus", "Type name error.");
            return false;
        }

        /// <summary>
        /// Implementation for override interface of ICloneable.
        /// </summary>
        /// <returns>a new instance of this class</returns>
        public object Clone()
        {
            // Only the status type is copied; the clone has its own lock.
            NodeDisplayStatus clone = new NodeDisplayStatus(this.StatusType);
            return clone;
        }

        #endregion

        #region private method

        /// <summary>
        /// Return current status value as uint clarify status type and executive type.
        /// </summary>
        /// <returns>status value value</returns>
        private uint GetNumerableValue()
        {
            // The high 16 bits give the phase (1 = search, 2 = check) and the low 16 bits give the
            // rank within it. A larger value wins, e.g. CheckError 0x00020004 over CheckWarning
            // 0x00020003. An unmapped type logs and maps to 0, the same as None.
            uint nCompareValue = 0;

            switch (this.statusType)
            {
                case NodeDisplayStatusType.None:
                    nCompareValue = 0x00000000;
                    break;

                case NodeDisplayStatusType.SearchComplete:
                    nCompareValue = 0x00010001;
                    break;

                case NodeDisplayStatusType.SearchReserve:
                    nCompareValue = 0x00010002;
                    break;

                case NodeDisplayStatusType.SearchException:
                    nCompareValue = 0x00010003;
                    break;

                case NodeDisplayStatusType.SearchWaiting:
                    nCompareValue = 0x00010004;
                    break;

                case NodeDisplayStatusType.SearchRunning:
                    nCompareValue = 0x00010005;
                    break;

                case NodeDisplayStatusType.CheckSuccess:
                    nCompareValue = 0x00020001;
                    break;

                case NodeDisplayStatusType.CheckReserve:
                    nCompareValue = 0x00020002;
                    break;

                case NodeDisplayStatusType.CheckWarning:
                    nCompareValue = 0x00020003;
                    break;

                case NodeDisplayStatusType.CheckError:
                    nCompareValue = 0x00020004;
                    break;

                case NodeDisplayStatusType.CheckException:
                    nCompareValue = 0x00020005;
                    break;

                case NodeDisplayStatusType.CheckWaiting:
                    nCompareValue = 0x00020006;
                    break;

                case NodeDisplayStatusType.CheckRunning:
                    nCompareValue = 0x00020007;
                    break;

                default:
                    Logger.SetLog(LogType.LOG, 0, "NodeDisplayStatus", string.Format("{0} has no defined value.", this.statusType.ToString()));
                    break;
            }

            return nCompareValue;
        }

        #endregion

        #region operators

        /// <summary>
        /// Implementation for override operator '&' to return a new NodeDisplayStatus object with lower display priority.
        /// </summary>
        /// <param name="para1">specified NodeDisplayStatus object for comparison</param>
        /// <param name="para2">specified NodeDisplayStatus object for comparison</param>
        /// <returns>new NodeDisplayStatus object of specified objects with lower display priority</returns>
        public static NodeDisplayStatus operator &(NodeDisplayStatus para1, NodeDisplayStatus para2)
        {
            // Both operands must be non-null, since each one is dereferenced.
            uint leftValue = para1.GetNumerableValue();
            uint rightValue = para2.GetNumerableValue();

            // The product is zero when either side is None, so None always yields the other side.
            // Across phases, a copy of the first operand is returned unchanged. Otherwise the
            // higher rank wins, e.g. SearchRunning & SearchComplete gives SearchRunning, and a tie
            // returns a copy of the second operand.
            if ((leftValue * rightValue != 0) && ((leftValue ^ rightValue) & 0xffff0000) > 0)
            {
                Logger.SetLog(LogType.LOG, 0, "NodeDisplayStatus", "Type of compare value is disagreement.");

                return (NodeDisplayStatus)para1.Clone();
            }
            else if (leftValue > rightValue)
            {
                return (NodeDisplayStatus)para1.Clone();
            }
            else
            {
                return (NodeDisplayStatus)para2.Clone();
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Implementation for interface of IComparable.
        /// </summary>
        /// <param name="obj">a specified object to comparise to this object</param>
        /// <returns>int value to show the relationship</returns>
        public int CompareTo(object obj)
        {
            NodeDisplayStatus target = obj as NodeDisplayStatus;

            if (target != null)
            {
                uint thisValue = this.GetNumerableValue();
                uint targetValue = target.GetNumerableValue();

                // Statuses from different phases count as unordered and return Int32.MaxValue, as
                // do null and non-NodeDisplayStatus objects.
                if ((thisValue * targetValue != 0) && ((thisValue ^ targetValue) & 0xffff0000) > 0)
                {
                    Logger.SetLog(LogType.LOG, 0, "NodeDisplayStatus", "Type of compare value is disagreement.");

                    return Int32.MaxValue;
                }
                else
                {
                    // The unsigned difference wraps, and the cast restores its sign because every
                    // value is below 2^31. For example, 0x00020003 - 0x00020004 wraps to
                    // 0xFFFFFFFF, which becomes -1.
                    return (int)(thisValue - targetValue);
                }
            }

            return Int32.MaxValue;
        }

        #endregion
    }
}
