using System;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Event data for a display status change of one key, identified by its path and name.
    /// </summary>
    public class KeyDisplayStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 路径
        /// </summary>
        private string keyPath;

        /// <summary>
        /// 名称
        /// </summary>
        private string keyName;

        /// <summary>
        /// 显示状态
        /// </summary>
        private NodeDisplayStatusType keyDisplayStatus;

        /// <summary>
        /// key's path
        /// </summary>
        public string KeyPath
        {
            get { return keyPath; }
        }

        /// <summary>
        /// key's name
        /// </summary>
        public string KeyName
        {
            get { return keyName; }
        }

        /// <summary>
        /// key's new display status
        /// </summary>
        public string KeyDisplayStatus
        {
            // The status is handed out as the enum member name, not as the enum value.
            get { return keyDisplayStatus.ToString(); }
        }

        /// <summary>
        /// 构造KeyDisplayStatusChangedEventArgs类实例
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="name">名称</param>
        /// <param name="status">显示状态</param>
        public KeyDisplayStatusChangedEventArgs(string path, string name, NodeDisplayStatusType status)
        {
            // Path and name must be non-empty, so a handler can always locate the key; the status
            // is not checked.
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Path error!");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Name error!");
            }

            keyPath = path;
            keyName = name;
            keyDisplayStatus = status;
        }
    }
}
