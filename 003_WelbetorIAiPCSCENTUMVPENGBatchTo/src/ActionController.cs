/*
 * Runs one batch of keys from a KeyContainer on a single worker thread, either executing each
 * key's check or search and optionally writing CSV, or only exporting results the keys already
 * hold. StartActionThread and StartExportThread start nothing while the previous thread is in any
 * state other than Stopped; they prepare the shared exporter and then hand the container to
 * ExecuteAction or ExecuteExport as the thread parameter. Both workers walk the container with
 * MoveNext, hold each key with Monitor while it is executed or exported, and raise the five
 * display events from the worker thread, so handlers run there. Stop only clears ExecutionSwitch
 * on the shared SynchronLocker, and the loops read it before each key. The exporter and canExport
 * are shared between the starting thread and the worker, and CloseExporter resets both.
 */
using System;
using System.Xml;
using System.Threading;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// 多スレッドの実処理を制御するクラス
    /// </summary>
    internal class ActionController
    {
        /// @brief ProgressChangedの通知
        public event DisplayUpdateEventHandler ProgressChangedUpdate;

        /// @brief RunStatusChangedの通知
        public event DisplayUpdateEventHandler RunStatusChangedUpdate;

        /// @brief TreeviewDisplayStatusChangedの通知
        public event DisplayUpdateEventHandler TreeviewDisplayStatusChangedUpdate;

        /// @brief KeyDisplayStatusChangedの通知
        public event DisplayUpdateEventHandler KeyDisplayStatusChangedUpdate;

        /// @brief AppendMessageの通知
        public event DisplayUpdateEventHandler AppendMessageUpdate;

        // フラグ、エクスポート処理可能かどうか
        private Boolean canExport;

        // 本ツールの実行条件
        private ArgsParser args;

        // csvエクスポータ
        private ICrossReferenceExporter exporter;

        // 本ツールの処理を実行するスレッド
        private Thread runningThread;

        // 排他制御用ロックオブジェクト
        private SynchronLocker locker = new SynchronLocker();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ActionController(ArgsParser args)
        {
            this.args = args;
        }

        /// @brief 相互参照チェッカー実行開始
        /// @param[in] keySource キーオブジェクトリスト
        /// @retval 成功=true /失敗=false
        public bool StartActionThread(KeyContainer keySource)
        {
            bool rtn = false;   

            // 既に、実行中の場合は、処理しない
            if (this.runningThread == null || this.runningThread.ThreadState == ThreadState.Stopped)
            {
                // ExportCsvタグが指定されている場合
                if (this.args.IsExport)
                {
                    // ExportCsvタグの情報を用いて、エクスポータのオープンを試みる
                    ExportArgs exportArgs = new ExportArgs();
                    // The settings come straight from the parsed arguments: IsDateFolder and the
                    // shared folder-name format go through as they are, together with
                    // ExportDirectory.
                    exportArgs.CreateDateTimeFolder = this.args.IsDateFolder;
                    exportArgs.DateTimeFolderNameFormat = Misc.DATETIME_FOLDER_NAME_FORMAT;
                    exportArgs.ExportFolder = this.args.ExportDirectory;

                    // canExport records whether the open worked. ExecuteAction reads it for every
                    // key and sets it false after the first failed export, so a single failure
                    // ends CSV output for the rest of the run but not the execution of keys.
                    this.canExport = this.OpenExporter(exportArgs);

                    // A failed open does not stop the run. The thread still starts and keys still
                    // execute, but each one is then counted as an export failure.
                    if (!this.canExport)
                    {
                        // エクスポートできない場合は、エクセプションに記載する
                        this.ProvokeAppendMessageUpdate("Failed to create export file. No access permission or the file is opened by other programs.");
                    }
                    else
                    {
                        this.ProvokeAppendMessageUpdate("Export is ready.");
                    }
                }
                // 実処理部分の開始
                this.runningThread = new Thread(this.ExecuteAction);
                // The field is assigned before Start, so on OutOfMemoryException it is reset to
                // null and a later call sees no running thread.
                try
                {
                    // keySource travels as the thread's object parameter; ExecuteAction casts it
                    // back and returns at once if it is not a KeyContainer.
                    this.runningThread.Start(keySource);
                    rtn = true;
                }
                catch (OutOfMemoryException)
                {
                    this.runningThread = null;
                    rtn = false;
                    Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().Name, "Out of memory in starting action thread.");
                }
            }
            // Returns false without touching the exporter when a previous thread is still alive,
            // for example Running or WaitSleepJoin.
            return rtn;
        }


        /// @brief CSVデータエクスポート開始
        /// @param[in] keySource キーオブジェクトリスト
        /// @retval 成功=true /失敗=false
        public bool StartExportThread(KeyContainer keySource, String exportFolder)
        {
            bool rtn = false;

            // 既に、実行中の場合は、処理しない
            if (this.runningThread == null || this.runningThread.ThreadState == ThreadState.Stopped)
            {
                // エクスポータのオープンを試みる
                ExportArgs exportArgs = new ExportArgs();
                // エクスポートフォルダが指定されている場合
                if (!String.IsNullOrEmpty(exportFolder))
                {
                    // 指定されたエクスポートフォルダへファイルを出力する
                    exportArgs.CreateDateTimeFolder = false;
                    // An explicit folder takes precedence over the arguments and never gets a
                    // date-time subfolder. A null or empty folder falls back to the same settings
                    // StartActionThread uses.
                    exportArgs.ExportFolder = exportFolder;
                }
                else
                {
                    // 日時フォルダを作成するかどうか
                    exportArgs.CreateDateTimeFolder = this.args.IsDateFolder;
                    exportArgs.DateTimeFolderNameFormat = Misc.DATETIME_FOLDER_NAME_FORMAT;
                    exportArgs.ExportFolder = this.args.ExportDirectory;
                }

                // Unlike the action path, a failed open here means no thread is started and false
                // is returned, so an export-only run does no work at all.
                if (!this.OpenExporter(exportArgs))
                {
                    // エクスポートできない場合は、エクセプションに記載する
                    this.ProvokeAppendMessageUpdate("Failed to create export file. No access permission or the file is opened by other programs.");
                    rtn = false;
                }
                else
                {
                    // 実処理部分の開始
                    this.runningThread = new Thread(this.ExecuteExport);
                    try
                    {
                        // From here ExecuteExport uses the open exporter and closes it when its
                        // loop ends, whether it finished or stopped.
                        this.runningThread.Start(keySource);
                        rtn = true;
                    }
                    catch (OutOfMemoryException)
                    {
                        this.runningThread = null;
                        rtn = false;
                        Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().Name, "Out of memory in starting export thread.");
                    }
                }
            }
            // False is also returned while a thread is still running; in that case the exporter is
            // not touched.
            return rtn;
        }
        
        /// @brief 処理を強制的に終了させる
        public void Stop()
        {
            // This only requests a stop. The status and message events fire at once on the
            // caller's thread, while the worker sees the cleared switch only at its next loop
            // pass, so the key being executed runs to completion.
            this.ProvokeRunStatusChangedUpdate(RunStatus.Stopping);
            this.ProvokeAppendMessageUpdate("Stopping......");
            this.locker.ExecutionSwitch = false;
            return;
        }
        
        /// @brief 実処理スレッドの処理メソッド
        /// @param[in] keySourceObject KeyContainerオブジェクト
        private void ExecuteAction(Object keySourceObject)
        {
            
            // 引数チェック
            KeyContainer keySource = keySourceObject as KeyContainer;
            // A non-container argument ends the thread without raising any run-status event.
            if (keySource == null)
            {
                return;
            }

            // 処理名の生成
            String actionName = null;
            // The mode only picks the label used in the start and summary messages; keys are
            // executed the same way in both modes.
            if (keySource.Mode == ActionMode.Checker)
            {
                actionName = "Cross check";
            }
            else
            {
                actionName = "Reference search";
            }

            // エンジニアリングプロジェクトのロック
            Wrapper.CBKEEdaLockWrapper edaLockObj = new Wrapper.CBKEEdaLockWrapper();
            String messageBuf = String.Empty;
            // The engineering project lock is taken before anything else. Every later failure path
            // must release it before returning, and every failure path closes the exporter that
            // StartActionThread opened for this run.
            if (edaLockObj.LockProject(keySource.EngProjectName, null, CommonValue.MSGNO_ERR_NONE, CommonValue.MSGNO_ERR_NONE, ref messageBuf) != Misc.SUCCEED)
            {                
                this.ProvokeAppendMessageUpdate("Project database lock failed!");
                Logger.SetLog(LogType.WARNING, CommonValue.MSGNO_ERR_NONE, GetType().Name, "SystemView lock failed!");
                this.CloseExporter();
                return;
            }
            // レシピプロジェクトのロック(Optional)
            Wrapper.CBKERcpLockWrapper rcpLockObj = null;
            if (!String.IsNullOrEmpty(keySource.RecipeProjectName))
            {
                rcpLockObj = new Wrapper.CBKERcpLockWrapper();
                // The recipe lock is attempted only when a recipe project name is given and
                // HaveRecipe is true. On failure the engineering lock already held is released
                // first.
                if (keySource.HaveRecipe && rcpLockObj.LockProject(keySource.RecipeProjectName, CommonValue.MSGNO_ERR_NONE, ref messageBuf, ref messageBuf) != Misc.SUCCEED)
                {
                    edaLockObj.Unlock();
                    this.ProvokeAppendMessageUpdate("Project database lock failed!");
                    Logger.SetLog(LogType.WARNING, CommonValue.MSGNO_ERR_NONE, GetType().Name, "RecipeView lock failed!");
                    this.CloseExporter();
                    return;
                }
            }

            // The reference database opens only after the locks are held. The key searches read
            // it, and it is closed after the loop, before the locks are released.
            if (!EdaWrapperDBIF.OpenRefDB(keySource.EngProjectName))
            {
                if (edaLockObj != null)
                {
                    edaLockObj.Unlock();
                }
                if (rcpLockObj != null)
                {
                    rcpLockObj.Unlock();
                }
                this.ProvokeAppendMessageUpdate("Open project database failed!");
                Logger.SetLog(LogType.WARNING, CommonValue.MSGNO_ERR_NONE, GetType().Name, "Open Ref Database failed!");
                this.CloseExporter();
                return;
            }

            // 排他用のスイッチをONに
            this.locker.ExecutionSwitch = true;

            // 処理実行中に切り替え
            this.ProvokeRunStatusChangedUpdate(RunStatus.Start);

            // 処理状態の初期化
            keySource.Reset(true);

            // ツリービューの表示用データの初期化
            this.ProvokeTreeviewDisplayStatusChangedUpdate(keySource);

            //ログメッセージの出力
            this.ProvokeAppendMessageUpdate(String.Format("{0}: start", actionName));

            // This first progress event reports the counts after Reset, before any key has run.
            this.ProvokeProgressChangedUpdate(keySource);

            // These counters feed the two summary lines. isStopped tells the summary whether the
            // loop ended because of Stop rather than because the container was exhausted.
            Boolean isStopped = false;
            int exportFaildCount = 0;
            int exportCompleteCount = 0;
            int isCompleteCount = 0;
            int isFaildCount = 0;

            // previousNode lets the tree view be refreshed only where the branch or status changed
            // between consecutive keys. currentNode keeps the last item seen after the loop.
            LeafNode previousNode = null;
            LeafNode currentNode = null;

            // 全て終了するまでループ
            while (keySource.MoveNext())
            {
                // 終了が発行された場合には、プロセス停止
                if(!this.locker.ExecutionSwitch)
                {
                    // The switch is checked after MoveNext, so the item just advanced to is not
                    // executed and not counted.
                    isStopped = true;
                    break;
                }

                // 取得したキーオブジェクトを実行する
                currentNode = keySource.Current as LeafNode;
                // Items that are not a LeafNode, or that have no Key, are skipped silently and
                // appear in no counter.
                if (currentNode != null && currentNode.Key != null)
                {
                    // 排他ロック
                    Monitor.Enter(currentNode.Key);
                    
                    // The key stays under Monitor for both execution and export.
                    // BaseActionKey.GetActionOutcomeListDataSet uses TryEnter on the same object,
                    // so a reader can tell that the key is busy.
                    currentNode.SetBeforeRunStatus();
                    this.ProvokeTreeviewDisplayStatusChangedUpdate(previousNode, currentNode);

                    // 実行処理結果
                    Boolean executeResult = currentNode.Key.Execute();

                    // 実行スタータス・イニシャライズの判断
                    currentNode.SetAfterRunStatus(executeResult);
                    if (executeResult)
                    {
                        isCompleteCount++;
                    }
                    else
                    {
                        isFaildCount++;
                    }
                    // Example: a node whose path is "A/B" gives "<A/B>:Done", or "<A/B>:Failed" if
                    // Execute returned false.
                    String message = String.Format("<{0}>:{1}", currentNode.GetCurrentPath(), executeResult ? "Done" : "Failed");
                    this.ProvokeAppendMessageUpdate(message);

                    // 終了処理
            	    if (this.args.IsExport)
                    {
                        if (this.canExport)
                        {
                            // After the first false, Export is never called again in this run, and
                            // each remaining key is counted as an export failure.
                            this.canExport = this.Export(currentNode.Key);
                        }
                
                        if (!this.canExport)
                        {
                            this.ProvokeAppendMessageUpdate(String.Format("<{0}>: exporting failed.", currentNode.GetCurrentPath()));
                            exportFaildCount++;
                        }
                        else
                        {
                            exportCompleteCount++;
                        }
                    }

                    // 排他解除
                    Monitor.Exit(currentNode.Key);

                    // Key status and progress are reported only after the Monitor is released.
                    this.ProvokeKeyDisplayStatusChangedUpdate(currentNode);
                    this.ProvokeProgressChangedUpdate(keySource);

                    previousNode = currentNode;
                }
            }
            // A final refresh covers the last item seen. If it is null, the Object overload
            // matches neither LeafNode nor KeyContainer and sends nothing.
            this.ProvokeTreeviewDisplayStatusChangedUpdate(currentNode);

            // ActionKeyが使用しているデータベースのクローズ処理
            EdaWrapperDBIF.CloseRefDB();

            // MDBのロックを解除する
            if (edaLockObj != null)
            {
                // The database is closed first, then the engineering lock and then the recipe lock
                // are released.
                edaLockObj.Unlock();
            }
            if (rcpLockObj != null)
            {
                rcpLockObj.Unlock();
            }

            // ActionKey処理単独
            String stopOrFinished = "finished";
            if (isStopped)
            {
                stopOrFinished = "stopped";
            }
            // Example: "Cross check: finished -- 5 complete, and 1 failed.", or "stopped" in place
            // of "finished" after Stop.
            this.ProvokeAppendMessageUpdate(String.Format("{0}: {1} -- {2} complete, and {3} failed.", actionName, stopOrFinished, isCompleteCount, isFaildCount));
            // The exporter is closed and canExport reset before the export summary, so every path
            // out of this method leaves no exporter open.
            this.CloseExporter();

            // Export処理
            if (this.args.IsExport)
            {
                // Example: "Export finished -- 4 succeeded, 1 failed."
                this.ProvokeAppendMessageUpdate(String.Format("Export {0} -- {1} succeeded, {2} failed.", stopOrFinished, exportCompleteCount, exportFaildCount));
            }

            // 排他用のスイッチをOFFに
            this.locker.ExecutionSwitch = false;

            // 処理実行解除
            this.ProvokeRunStatusChangedUpdate(RunStatus.End);
        }

        /// <summary>
        /// Export-only worker: it writes the results each key already holds without calling
        /// Execute, and it ends the whole run at the first export failure by clearing the same
        /// switch that Stop clears.
        /// </summary>
        private void ExecuteExport(Object keySourceObject)
        {
            KeyContainer keySource = keySourceObject as KeyContainer;
            if (keySource == null)
            {
                return;
            }

            // 排他用のスイッチをONに
            this.locker.ExecutionSwitch = true;

            // 処理実行中に切り替え
            this.ProvokeRunStatusChangedUpdate(RunStatus.Start);

            // 処理状態の初期化と、進捗状況を更新
            keySource.Reset(false);
            this.ProvokeAppendMessageUpdate("Export started.");
            this.ProvokeProgressChangedUpdate(keySource);
            
            // 全て終了するまでループ
            while (keySource.MoveNext())
            {
                // ユーザーにより「Stop」ボタンクリック、もしくは、エクスポートが失敗した場合は処理停止
                if(!this.locker.ExecutionSwitch)
                {
                    // One check covers both Stop and an earlier export failure.
                    break;
                }

                // 取得したキーオブジェクトを実行する
                LeafNode node = keySource.Current as LeafNode;
                if (node != null && node.Key != null)
                {
                    // 排他ロック
                    Monitor.Enter(node.Key);

                    // エクスポートが失敗した場合は、処理停止フラグを立ててループ終了
                    if(!this.Export(node.Key))
                    {
                        // After a failure the progress event for this key is still raised, and the
                        // loop breaks at its next MoveNext.
                        this.ProvokeAppendMessageUpdate("An error occured during exporting!");
                        this.locker.ExecutionSwitch = false;
                    }

                    // 排他解除
                    Monitor.Exit(node.Key);

                    // 進捗状況を更新
                    this.ProvokeProgressChangedUpdate(keySource);
                }
            }
            this.CloseExporter();
            // A false switch means either Stop or an export failure; both end with "Export
            // stopped.".
            if (!this.locker.ExecutionSwitch)
            {
                this.ProvokeAppendMessageUpdate("Export stopped.");
            }
            else
            {
                this.ProvokeAppendMessageUpdate("Export finished.");

                // 排他用のスイッチをOFFに
                this.locker.ExecutionSwitch = false;
            }

            // 処理実行解除
            this.ProvokeRunStatusChangedUpdate(RunStatus.End);
        }

        /// @brief CSVデータをエクスポートするためのエクスポータをオープンする
        /// @param[in] exportArgs エクスポート情報
        /// @return 成功＝true 失敗＝false
        private Boolean OpenExporter(ExportArgs exportArgs)
        {
            // すでに生成済みならば、エクスポータは再利用
            if (this.exporter == null)
            {
                // The exporter is created only when none exists and is kept until CloseExporter
                // sets it to null.
                this.exporter = new CrossReferenceCsvExporter();
            }

            try
            {
                // The exporter's own result is returned. Only ArgumentException and
                // InvalidOperationException are caught; any other exception reaches the Start
                // method that called this one.
                return this.exporter.Open(exportArgs);
            }
            catch (ArgumentException e)
            {
                Logger.SetExceptionLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().Name, e);
                // After an exception the exporter is closed and dropped, so the next open builds a
                // fresh instance.
                this.CloseExporter();
                return false;
            }
            catch (InvalidOperationException e)
            {
                Logger.SetExceptionLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().Name, e);
                this.CloseExporter();
                return false;
            }
        }

        /// @brief タグ情報をエクスポートするためのエクスポータのExport操作を呼び出す
        /// @param[in] key エクスポートする対象オブジェクト
        /// @return 成功＝true 失敗＝false
        private Boolean Export(BaseActionKey key)
        {
            // With no exporter, for example after CloseExporter, this returns false without
            // logging anything.
            if (this.exporter != null)
            {
                try
                {
                    if(this.exporter.Export(key))
                    {
                        return true;
                    }
                    Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().Name, key.KeyName + " export failed!");
                }
                catch (InvalidOperationException e)
                {
                    // InvalidOperationException is logged and turned into false; other exceptions
                    // propagate to the worker loop.
                    Logger.SetExceptionLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().Name, e);
                }
            }
            return false;
        }

        /// @brief エクスポータをクローズして解放する
        private void CloseExporter()
        {
            if (this.exporter != null)
            {
                // A repeated call only resets canExport, because exporter is already null.
                this.exporter.Close();
                this.exporter = null;
            }
            this.canExport = false;
        }

        /// @brief AppendMessageの通知
        /// @param[in] message ログテキスト
        private void ProvokeAppendMessageUpdate(String message)
        {
            if (this.AppendMessageUpdate == null)
            {
                return;
            }
            // Each message gets DateTime.Now in the current culture's default format followed by "
            // > ", for example "<time> > Export is ready.".
            AppendMessageEventArgs args = new AppendMessageEventArgs(System.DateTime.Now + " > " + message);
            this.AppendMessageUpdate(this, args);
        }

        /// @brief ProgressChangedUpdateの通知
        /// @param[in] keySource 相互チェッカーオブジェクトリスト
        private void ProvokeProgressChangedUpdate(KeyContainer keySource)
        {
            if (this.ProgressChangedUpdate != null)
            {
                // Passes the container's completed and checked key counts as they stand at the
                // time of the call.
                ProgressChangedEventArgs args = new ProgressChangedEventArgs(keySource.CompletedKeyCount, keySource.CheckedKeyCount);
                this.ProgressChangedUpdate(this, args);
            }
        }

        /// @brief KeyDisplayStatusChangedUpdateの通知
        /// @param[in] node 相互チェッカーオブジェクト
        private void ProvokeKeyDisplayStatusChangedUpdate(LeafNode node)
        {
            if (this.KeyDisplayStatusChangedUpdate != null)
            {
                // 親ノードまでのベースパスを作成
                String basePath = node.CreateBranchNodePath();
                // node.Key is not checked here; the only caller, ExecuteAction, has already
                // excluded a null Key.
                KeyDisplayStatusChangedEventArgs args = new KeyDisplayStatusChangedEventArgs(basePath, node.Key.KeyName, node.GetNodeDisplayStatus().StatusType);
                this.KeyDisplayStatusChangedUpdate(this, args);
            }
        }

        /// @brief TreeviewDisplayStatusChangedUpdateの通知
        /// @param[in] changedSource 更新元オブジェクト
        private void ProvokeTreeviewDisplayStatusChangedUpdate(Object changedSource)
        {
            if (this.TreeviewDisplayStatusChangedUpdate != null)
            {
                // A fresh document is filled by the node's or the container's own method. If that
                // fails, or the source is neither type, no event is raised.
                XmlDocument xmldoc = new XmlDocument();
                if (changedSource is LeafNode)
                {
                    if (!((LeafNode)changedSource).CreateTreeviewSuperiorXmlNode(ref xmldoc))
                    {
                        return;
                    }
                }
                else if (changedSource is KeyContainer)
                {
                    if(!((KeyContainer)changedSource).GetTreeviewXmlDocument(ref xmldoc))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                TreeviewDisplayStatusChangedEventArgs args = new TreeviewDisplayStatusChangedEventArgs(xmldoc);
                this.TreeviewDisplayStatusChangedUpdate(this, args);
            }
            else
            {
                return;
            }
        }

        /// @brief TreeviewDisplayStatusChangedUpdateの通知
        /// @param[in] previousNode 前回処理したノード
        /// @param[in] currentNode 今回処理するノード
        private void ProvokeTreeviewDisplayStatusChangedUpdate(LeafNode previousNode, LeafNode currentNode)
        {
            // With no previous node, for example the first key of a run, only the current node is
            // sent.
            if (previousNode == null)
            {
                this.ProvokeTreeviewDisplayStatusChangedUpdate(currentNode);
                return;
            }

            // BranchNodeが切り替わったかどうか 
            if (currentNode.CreateBranchNodePath().CompareTo(previousNode.CreateBranchNodePath()) != 0)
            {
                // When the branch paths differ, both nodes are sent, the previous one first.
                this.ProvokeTreeviewDisplayStatusChangedUpdate(previousNode);
                this.ProvokeTreeviewDisplayStatusChangedUpdate(currentNode);
                return;
            }

            // BranchNodeが等しく、ノードの表示ステータスに違いが発生した場合は
            if(currentNode.NodeDisplayStatus.CompareTo(previousNode.NodeDisplayStatus) > 0)
            {
                this.ProvokeTreeviewDisplayStatusChangedUpdate(currentNode);
            }
        }

        /// @brief RunStatusChangedUpdateの通知
        /// @param[in] status 処理実行中なのか、実行停止中なのか、処理開始なのか
        private void ProvokeRunStatusChangedUpdate(RunStatus status)
        {
            if (this.RunStatusChangedUpdate != null)
            {
                RunStatusChangedEventArgs args = new RunStatusChangedEventArgs(status);
                this.RunStatusChangedUpdate(this, args);
            }
        }
    }
}
