/*
 * Builds the save and load pipelines for the custom file format. It creates services by reflection
 * from assembly-qualified type names and links them through Service.DecoratedAction. The save
 * pipeline comes entirely from the configured "Save" list: the last entry is the terminal action,
 * and the other entries wrap it, with the first configured entry outermost. The load pipeline
 * always starts from three fixed types: ObjectBuilder is innermost, PersistentTreeReader wraps it,
 * and LoadComponent is outermost. The configured "Load" services are added to LoadComponent so
 * that they run concurrently. A type that cannot be found or has the wrong base class raises a
 * FileAccessor exception.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Common
{
    /// <summary>
    /// セーブ・ロードアクションを作成するクラスです。
    /// </summary>
    internal static class ActionBuilder
    {
        #region Fields

        /// <summary>
        /// PersistencyExtensionで定義されている。
        /// </summary>
        private const string PersistencyExtensionAssembly = ", Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";

        ///変換メソッドを格納したassembly修飾
        ///<remarks>OutPutクラス実装時に対応する修正：参照アセンブリ：Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtensions</remarks>
        private const string LoadComponentAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.LoadComponent" + PersistencyExtensionAssembly;
        /// <summary>
        /// These names resolve only if the extension assembly with exactly this name and version
        /// can be loaded; otherwise Type.GetType returns null and the Get methods below throw.
        /// </summary>
        private const string PersistentTreeReaderAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.PersistentTreeReader" + PersistencyExtensionAssembly;
        private const string ObjectBuilderAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.ObjectBuilder" + PersistencyExtensionAssembly;

        /// <summary>
        /// 例外メッセージ
        /// </summary>
        private const string ExceptionMessage = "{0} service cannot be instantiated";
        #endregion

        #region Public Methods

        /// <summary>
        /// コンフィグファイル読み込み後、セーブアクションを作成する。
        /// </summary>
        /// <returns>セーブアクション（Action&lt;IWriteContext&gt;）</returns>
        internal static Action<IWriteContext> CreateSaveActions()
        {
            Action<IWriteContext> action = null;

            //コンフィグファイルからセーブ関連のコンフィグ情報を取得する
            IList<CustomIOService> serviceConfig = ConfigurationManagement.GetServiceSets("Save");
            Action<IWriteContext> topAction = null;
            IList<Service<IWriteContext>> serviceList = new List<Service<IWriteContext>>();

            //ソース値を生成する
            topAction = ExtractSaveConfiguration(serviceConfig, serviceList);
            // Example with the default six-entry Save list: PersistentTreeWriter becomes
            // topAction, and serviceList holds TouchTargetService, ImageSourceUpdater, Parser,
            // DataSaveService and InsertID in that order. Decoration then gives InsertID wrapping
            // DataSaveService, which wraps Parser, and so on down to PersistentTreeWriter.
            action = DecorateSaveActions(topAction, serviceList);

            return action;
        }

        /// <summary>
        /// コンフィグファイル読み込み後、ロードアクションを作成する。
        /// </summary>
        /// <returns>ロードアクション（Action&lt;IReadContext&gt;）</returns>
        internal static Action<IReadContext> CreateLoadActions()
        {
            Action<IReadContext> action = null;
            Action<IReadContext> ObjectBuilderService = GetObjectBuilder();
            Service<IReadContext> serviceReader = GetPersistentTreeReader();

            // First link: the tree reader gets ObjectBuilder as its successor, and the reader
            // becomes the current head of the chain.
            action = DecorateLoadActions(ObjectBuilderService, serviceReader);
            MultiServices<IReadContext> loadComponent = GetLoadComponent();
            IList<CustomIOService> serviceConfig = ConfigurationManagement.GetServiceSets("Load");
            IList<LoadService<IReadContext>> serviceList = new List<LoadService<IReadContext>>();

            // Externals
            ExtractLoadConfiguration(serviceConfig, serviceList);

            // Load services are not chained. They become members of the MultiServices instance,
            // which starts them in parallel through ExecuteServices.
            foreach (var loadService in serviceList)
            {
                loadComponent.AddService(loadService);
            }

            // LoadComponent wraps the reader chain and is returned as the outermost action, so
            // running the load action enters LoadComponent first.
            action = DecorateLoadActions(action, loadComponent);

            return action;
        }

        /// <summary>
        /// LoadComponent services.
        /// </summary>
        /// <returns>LoadComponent instance</returns>
        private static MultiServices<IReadContext> GetLoadComponent()
        {
            MultiServices<IReadContext> action = null;
            // Type.GetType returns null rather than throwing when the type or its assembly cannot
            // be found, and the next check turns that into a FileAccessorException.
            Type objType = Type.GetType(LoadComponentAssemblyQualifiedName);

            if (objType == null)
            {
                throw new FileAccessorException(string.Format(ExceptionMessage, "LoadComponent"));
            }

            // The as cast gives null when the created object is not a MultiServices<IReadContext>,
            // so a wrong base class is reported the same way as a missing type.
            MultiServices<IReadContext> service = Activator.CreateInstance(objType) as MultiServices<IReadContext>;

            if (service != null)
            {
                action = service;
            }
            else
            {
                throw new FileAccessorException(string.Format(ExceptionMessage, "LoadComponent"));
            }

            return action;
        }

        /// <summary>
        /// Object Builder Service
        /// </summary>
        /// <returns></returns>
        private static Action<IReadContext> GetObjectBuilder()
        {
            Action<IReadContext> action = null;
            // Uses the same lookup and cast as GetLoadComponent. ObjectBuilder only needs to be an
            // Action because it sits at the end of the chain and has no DecoratedAction.
            Type objType = Type.GetType(ObjectBuilderAssemblyQualifiedName);

            if (objType == null)
            {
                throw new FileAccessorException(string.Format(ExceptionMessage, "ObjectBuilder"));
            }

            Action<IReadContext> objbuilder = Activator.CreateInstance(objType) as Action<IReadContext>;

            if (objbuilder != null)
            {
                action = objbuilder;
            }
            else
            {
                throw new FileAccessorException(string.Format(ExceptionMessage, "ObjectBuilder"));
            }

            return action;
        }

        /// <summary>
        /// Persitent Tree Reader Service
        /// </summary>
        /// <returns></returns>
        private static Service<IReadContext> GetPersistentTreeReader()
        {
            Service<IReadContext> action = null;
            // This has to be a Service rather than a plain Action because CreateLoadActions sets
            // its DecoratedAction.
            Type objType = Type.GetType(PersistentTreeReaderAssemblyQualifiedName);

            if (objType == null)
            {
                throw new FileAccessorException(string.Format(ExceptionMessage, "PersistentTreeReader"));
            }

            Service<IReadContext> treeReader = Activator.CreateInstance(objType) as Service<IReadContext>;

            if (treeReader != null)
            {
                action = treeReader;
            }
            else
            {
                throw new FileAccessorException(string.Format(ExceptionMessage, "PersistentTreeReader"));
            }

            return action;
        }

        /// <summary>
        /// ロードアクションを装飾
        /// </summary>
        /// <param name="baseAction">装飾先になるアクション</param>
        /// <param name="service">装飾側のアクション</param>
        /// <returns>装飾後の値（Action&lt;IReadContext&gt;）</returns>
        private static Action<IReadContext> DecorateLoadActions(Action<IReadContext> baseAction, Service<IReadContext> service)
        {
            // Replaces any successor the service already had, and returns the service itself as
            // the new head of the chain.
            service.DecoratedAction = baseAction;
            return service;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loadの場合、コンフィグファイルからサービス情報を抽出する。
        /// </summary>
        /// <param name="servicesConfig">読み込んだコンフィグ情報</param>
        /// <param name="services">サービスのリスト</param>
        private static void ExtractLoadConfiguration(IList<CustomIOService> servicesConfig, IList<LoadService<IReadContext>> services)
        {
            // A null list leaves the load services empty, so LoadComponent runs with none of them.
            // An empty list has the same effect.
            if (servicesConfig == null)
            {
                return;
            }

            Type objType = null;
            LoadService<IReadContext> svc = null;

            foreach (var service in servicesConfig)
            {
                objType = Type.GetType(service.AssemblyQualifiedName);
                // Configured load types must derive from LoadService<IReadContext>. Any other type
                // stops the whole build with a configuration exception instead of being skipped.
                svc = Activator.CreateInstance(objType) as LoadService<IReadContext>;

                if (svc != null)
                {
                    services.Add(svc);
                }
                else
                {
                    throw new FileAccessorConfigurationException(Resources.INVALID_CONFIGURATION);
                }
            }
        }

        private static Action<IWriteContext> DecorateSaveActions(Action<IWriteContext> baseAction, IList<Service<IWriteContext>> serviceList)
        {
            // Each service in turn wraps the chain built so far, so the last entry in the list
            // ends up outermost, and that is what the caller executes.
            foreach (var service in serviceList)
            {
                service.DecoratedAction = baseAction;
                baseAction = service;
            }

            return baseAction;
        }

        /// <summary>
        /// セーブの場合、コンフィグファイルからサービス情報を抽出する。
        /// </summary>
        /// <param name="servicesConfig">読み込んだコンフィグ情報</param>
        /// <param name="services">サービスのリスト</param>
        /// <returns>値生成時に最後に実行されるメソッド</returns>
        private static Action<IWriteContext> ExtractSaveConfiguration(IList<CustomIOService> servicesConfig, IList<Service<IWriteContext>> services)
        {

            // Unlike load, save needs at least one configured entry, because the last entry
            // supplies the terminal action.
            if (servicesConfig == null)
            {
                throw new FileAccessorConfigurationException(Resources.INVALID_CONFIGURATION);
            }

            int length = servicesConfig.Count;
            if (length == 0)
            {
                throw new FileAccessorConfigurationException(Resources.INVALID_CONFIGURATION);
            }

            // The last entry only has to be an Action<IWriteContext>. It ends the chain and is
            // never given a successor.
            Type objType = Type.GetType(servicesConfig[length - 1].AssemblyQualifiedName);

            object actionObj = Activator.CreateInstance(objType);
            Action<IWriteContext> lastAction = actionObj as Action<IWriteContext>;

            if (lastAction == null)
            {
                throw new FileAccessorConfigurationException(Resources.INVALID_CONFIGURATION);
            }

            Service<IWriteContext> currentAction = null;

            //配列の末尾（終端値とラップするメソッド）から処理する
            for (int cnt = length - 2; cnt >= 0; cnt--)
            {
                // Walking backwards from the second-to-last entry stores the wrappers innermost
                // first, which is the order DecorateSaveActions expects. With a single configured
                // entry the loop does not run and the list stays empty.
                objType = Type.GetType(servicesConfig[cnt].AssemblyQualifiedName);
                actionObj = Activator.CreateInstance(objType);
                // Every entry except the last must be a Service so that it can hold a successor.
                currentAction = actionObj as Service<IWriteContext>;

                if (currentAction == null)
                {
                    throw new FileAccessorConfigurationException(Resources.INVALID_CONFIGURATION);
                }

                services.Add(currentAction);
            }

            return lastAction;
        }
        #endregion

    }
}
