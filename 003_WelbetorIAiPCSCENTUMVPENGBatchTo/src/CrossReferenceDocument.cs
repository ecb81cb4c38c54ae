/*
 * Sets up a cross-reference session for an engineering project and exposes it to callers. The
 * constructor validates the start arguments, locks the SystemView project and, when recipe
 * settings are given, the RecipeView project, opens the reference database, initializes the
 * analyzer singleton, and builds an action controller and a key container. The database and both
 * locks are released in a finally block right after the container is built. Later calls only
 * delegate: running, exporting, stopping and event wiring go to the controller, while tree, key,
 * outcome and checkbox queries go to the container, both of which exist only after the constructor
 * succeeds.
 */
using System;
using System.Data;
using System.Xml;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public class CrossReferenceDocument : IDisposable
    {
        /// <summary>
        /// Key tree and outcome data built from the start arguments. It is assigned only in the
        /// constructor, and every query method reads it.
        /// </summary>
        KeyContainer container = null;
        ActionController controller = null;
        ArgsParser startArgs = null;

        /// <summary>
        /// Steps run in a fixed order: validate arguments, lock SystemView, lock RecipeView if
        /// configured, open the reference database, initialize analyzers, then build the controller
        /// and container. Each early failure releases what was already acquired before throwing.
        /// </summary>
        public CrossReferenceDocument(ArgsParser args)
        {
            if (args == null)
            {
                Logger.SetLog(LogType.InfomationLog, 0, "CrossReferenceDocument", 
                    "Argument of CrossReferenceDocument is null.");
                throw new ArgumentNullException("Argument is null!");
            }
            startArgs = args;

            if (String.IsNullOrEmpty(startArgs.ProjectDisplayName))
            {
                Logger.SetLog(LogType.InfomationLog, 0, "CrossReferenceDocument", 
                    "Project name is error.");
                throw new ArgumentException("Project name is error!");
            }

            // This is the first resource taken. A failed lock throws before anything else needs
            // releasing.
            CBKEEdaLockWrapper eedaLockWrapper = new CBKEEdaLockWrapper();
            string errorLogPath = string.Empty;
            if (eedaLockWrapper.LockProject(args.EngProjectName, null, 0, 0, ref errorLogPath) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.ErrorLog, 0, "ActionController", "SystemView lock failed!");
                throw new System.IO.IOException("SystemView lock failed!");
            }

            CBKERcpLockWrapper rcpLockWrapper = null;
            // The recipe lock is taken only when both the directory and the project name are
            // non-empty. Otherwise rcpLockWrapper stays null, and the later null checks skip its
            // unlock. The same errorLogPath variable is passed for both ref parameters.
            if (!String.IsNullOrEmpty(args.RecipeDirectory) && !String.IsNullOrEmpty(args.RecipeProjectName))
            {
                rcpLockWrapper = new CBKERcpLockWrapper();
                if (rcpLockWrapper.LockProject(args.RecipeProjectName, 0, ref errorLogPath, ref errorLogPath) != Misc.SUCCEED)
                {
                    // The SystemView lock is already held, so it is released before throwing.
                    eedaLockWrapper.Unlock();

                    Logger.SetLog(LogType.ErrorLog, 0, "ActionController", "RecipeView lock failed!");
                    throw new System.IO.IOException("RecipeView lock failed!");
                }
            }

            // The database open comes after both locks. On failure, each lock taken so far is
            // released.
            bool openStatus = EdaWrapperDBIF.OpenRefDB(startArgs.EngProjectName);
            if (!openStatus)
            {
                if (eedaLockWrapper != null)
                {
                    eedaLockWrapper.Unlock();
                }
                if (rcpLockWrapper != null)
                {
                    rcpLockWrapper.Unlock();
                }

                Logger.SetLog(LogType.InfomationLog, 0, "CrossReferenceDocument", "Open database wrapper error");
                throw new System.IO.IOException("Open database wrapper error!");
            }

            //initialize analyzers
            AnalyserManager.GetInstatnce().Initialize(startArgs.EngProjectName);

            // The controller is created before the container. It takes no container here and
            // receives it later when a thread is started.
            controller = new ActionController(startArgs);
            
            try
            {
                container = new KeyContainer(startArgs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block runs whether KeyContainer succeeds or throws. The database and
                // locks are therefore held only while the container loads, and later queries work
                // from the container's data.
                EdaWrapperDBIF.CloseRefDB();

                if (eedaLockWrapper != null)
                {
                    eedaLockWrapper.Unlock();
                }
                if (rcpLockWrapper != null)
                {
                    rcpLockWrapper.Unlock();
                }
            }
        }

        #region IDisposable

        ~CrossReferenceDocument()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls no-ops. CloseRefDB is called only from an
        /// explicit Dispose, not from the finalizer path where disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    EdaWrapperDBIF.CloseRefDB();
                }
                disposed = true;
            }
        }
        private bool disposed = false;

        #endregion

        /// <summary>
        /// The controller runs actions on its own thread against the shared container. Progress and
        /// status arrive through the handlers attached below.
        /// </summary>
        public void StartAction()
        {
            controller.StartActionThread(container);
        }

        /// <summary>
        /// Works like StartAction, but the controller also receives the destination folder for the
        /// export thread.
        /// </summary>
        public void StartExport(string exportFolder)
        {
            controller.StartExportThread(container, exportFolder);
        }

        public void StopAction()
        {
            controller.Stop();
        }

        /// <summary>
        /// The XML result comes back through the ref parameter. The bool is the container's success
        /// flag.
        /// </summary>
        public bool GetTreeData(ref XmlDocument treeviewXmlDoc)
        {
            return container.GetTreeviewXmlDocument(ref treeviewXmlDoc);
        }

        public bool GetKeyDataOnTreeNode(string treeviewPath, ref XmlDocument keyNodesList)
        {
            return container.GetKeyListXmlOnTreeNode(treeviewPath, ref keyNodesList);
        }

        /// <summary>
        /// nodePath selects the tree node and keyName the key under it. Outcomes are returned as a
        /// DataSet through the ref parameter.
        /// </summary>
        public bool GetActionOutcomeForKey(string nodePath, string keyName, ref DataSet actionOutcome)
        {
            return container.GetActionOutcomeListForKey(nodePath, keyName, ref actionOutcome);
        }

        /// <summary>
        /// Per its name, the container applies the value to the node at path and to its subnodes.
        /// </summary>
        public bool SetNodeAndSubnodeCheckbox(string path, bool value)
        {
            return container.SetNodeAndSubnodeCheckbox(path, value);
        }

        /// <summary>
        /// Each EventType maps to one controller event. An unmapped type is only logged, so the
        /// handler is silently not attached.
        /// </summary>
        public void AttachDisplayUpdateEventHandler(EventType type, DisplayUpdateEventHandler handler)
        {
            switch (type)
            {
                case EventType.ProgressChangedType:
                    controller.ProgressChangedUpdate += handler;
                    break;
                case EventType.KeyDisplayStatusChangedType:
                    controller.KeyDisplayStatusChangedUpdate += handler;
                    break;
                case EventType.RunStatusChangedType:
                    controller.RunStatusChangedUpdate += handler;
                    break;
                case EventType.TreeviewDisplayStatusChangedType:
                    controller.TreeviewDisplayStatusChangedUpdate += handler;
                    break;
                case EventType.AppendMessageType:
                    controller.AppendMessageUpdate += handler;
                    break;
                default:
                    Logger.SetLog(LogType.InfomationLog, 0, "CrossReferenceDocument", 
                        string.Format("The type of {0} has no hanlder.", Enum.GetName(typeof(EventType), type)));
                    break;
            }
        }

        /// <summary>
        /// Mirrors the attach switch, so a handler must be detached with the same EventType it was
        /// attached under.
        /// </summary>
        public void DetachDisplayUpdateEventHandler(EventType type, DisplayUpdateEventHandler handler)
        {
            switch (type)
            {
                case EventType.ProgressChangedType:
                    controller.ProgressChangedUpdate -= handler;
                    break;
                case EventType.KeyDisplayStatusChangedType:
                    controller.KeyDisplayStatusChangedUpdate -= handler;
                    break;
                case EventType.RunStatusChangedType:
                    controller.RunStatusChangedUpdate -= handler;
                    break;
                case EventType.TreeviewDisplayStatusChangedType:
                    controller.TreeviewDisplayStatusChangedUpdate -= handler;
                    break;
                case EventType.AppendMessageType:
                    controller.AppendMessageUpdate -= handler;
                    break;
                default:
                    Logger.SetLog(LogType.InfomationLog, 0, "CrossReferenceDocument", 
                        string.Format("The type of {0} has no hanlder.", Enum.GetName(typeof(EventType), type)));
                    break;
            }
        }

        /// <summary>
        /// Static, so callers can build tree paths without a document instance. The combining rules
        /// belong to BaseNode.Combine.
        /// </summary>
        public static string CombinePath(string path1, string path2)
        {
            return BaseNode.Combine(path1, path2);
        }

        public static string CombinePath(string[] pathFileds)
        {
            return BaseNode.Combine(pathFileds);
        }
    }
}
