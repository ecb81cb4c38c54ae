/*
 * Writes a range of tags through an unmanaged group-data buffer and reports each item's written
 * status back to a resident notifier. WriteSub skips an empty buffer, runs the band-limitation
 * workers unless cancellation is pending, then takes one of three paths. An invalid console marks
 * items ValueOutofRange. Pending cancellation marks them NotWritten. Otherwise it begins a
 * request, sets each tag's data and reports each item's WriteResult and ErrorCode. The constructor
 * allocates the two workers and the group-data buffer that WriteSub uses, and Dispose(true)
 * releases them through ReleaseNativeResources.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Exception;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Resident;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.FCSCommon.UnmanagedHelper;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.FCSCommon.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Helper;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Log;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.FCSCommon.BandLimitation;
using Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Smooth;
using Welbetor.IA.iPCS.Platform.Infra.Common;


namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.FCSWrite
{
    public unsafe partial class CPDBHWrite : IDisposable
    {
        #region Private Functions

        /// <summary>
        /// Returns false only when BeginRequest or SetTagData fails; every other path, including an
        /// invalid console and cancellation, returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool WriteSub(SByte* pUser, SByte* pLogonUser, Byte console_no, int nAccessID, Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Resident.ResidentWritingStatusNotifier resident_writing_status_notifier, Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Common.Resident.TagDataToBeWrittenList tag_list, int fromIndex, int toIndex, int* pNotifiedItemCount)
        {

            // 入力値チェック
            int i;
            // A zero or negative count means nothing was prepared, so it returns before band
            // limitation and leaves the notifier and *pNotifiedItemCount untouched.
            if (m_gd->nCount <= 0)
            {
                return true;
            }

            #region バンドリミテーション

            // Band limitation runs when there is no notifier or no cancellation is pending; a null
            // notifier is passed through to Prepare as is.
            if (resident_writing_status_notifier == null || !resident_writing_status_notifier.CancellationPending)
            {
                // The historical worker is prepared and executed with a count of 1, while the FCS
                // worker uses m_gd->nCount; each worker is prepared before it is executed.
                if (ASPDefine.SAVE_HISTORICAL_MESSAGE.Value)
                {
                    NativeMethod.BKHAlarmSetpointBandLimitationWorkerPrepare(
                        m_pBandLimitationWorkerForHistrical,
                        null,
                        resident_writing_status_notifier,
                        1);
                }

                NativeMethod.BKHAlarmSetpointBandLimitationWorkerPrepare(
                    m_pBandLimitationWorkerForFCS,
                    null,
                    resident_writing_status_notifier,
                    m_gd->nCount);

                if (ASPDefine.SAVE_HISTORICAL_MESSAGE.Value)
                {
                    NativeMethod.BKHAlarmSetpointBandLimitationWorkerExecute(
                        m_pBandLimitationWorkerForHistrical,
                        1);
                }

                NativeMethod.BKHAlarmSetpointBandLimitationWorkerExecute(
                    m_pBandLimitationWorkerForFCS,
                    m_gd->nCount);
            }

            #endregion

            //存在しないユーザID、不正なコンソール **************************************************
            if (this.CheckIfConsoleNoIsValid(console_no) == false)
            {
                // Without a notifier an invalid console returns true with no logging and no status
                // report.
                if (resident_writing_status_notifier != null)
                {
                    #region Step1：Notify（まだ書き込みに対して、コンソール不正の場合、全データの書込状態をErrorにして、ノーティファイする）

                    NotifyFromResidentTagItemDataList notify_list = new NotifyFromResidentTagItemDataList();

                    for (i = fromIndex; i <= toIndex; i++)
                    {
                        int j;
                        for (j = 0; j < tag_list[i].ItemList.Count; j++)
                        {
                            // Items with BufferIndex -1 are skipped here and in the other two
                            // loops, so they are never logged, reported or counted.
                            if (tag_list[i].ItemList[j].BufferIndex == -1)
                            {
                                continue;
                            }

                            LogUtil.Write(
                                LogType.WARNING,
                                string.Format("Stopped to write data to FCS because ConsoleNo({0}) is not valid. PlantName:{1} Tag:{2}.{3} Data:{4}",
                                    console_no,
                                    tag_list[i].PlantName,
                                    tag_list[i].TagName,
                                    tag_list[i].ItemList[j].ItemName,
                                    tag_list[i].ItemList[j].MasterValue));

                            // Each item is reported by its IndexInFixedList with status
                            // ValueOutofRange and error code 0.
                            CPDBHWriteHelper.SetValueToArray(m_gd, notify_list, tag_list[i].ItemList[j].IndexInFixedList, TagItemWrittenStatus.ValueOutofRange, 0);
                        }
                    }

                    *pNotifiedItemCount += notify_list.Count;

                    // The count is added to, not reset, so the caller sets *pNotifiedItemCount
                    // before the first call; for example, two calls reporting 3 and 4 items leave
                    // it 7 higher.
                    resident_writing_status_notifier.AddProgressReportIntoNotifyBuffer(notify_list);

                    #endregion
                }

                //不正のため、書込データ準備はできない、直接終了する
                return true;
            }

            //書込み中断の場合、対象アイテムを未書込としてノーティファイする
            if (resident_writing_status_notifier != null && resident_writing_status_notifier.CancellationPending)
            {
                #region Step1：Notify（書込み中断の場合、対象アイテムを未書込状態にする）

                // The console check comes first, so an invalid console is reported as
                // ValueOutofRange even when cancellation is also pending.
                NotifyFromResidentTagItemDataList notify_list = new NotifyFromResidentTagItemDataList();

                for (i = fromIndex; i <= toIndex; i++)
                {
                    int j;
                    for (j = 0; j < tag_list[i].ItemList.Count; j++)
                    {
                        if (tag_list[i].ItemList[j].BufferIndex == -1)
                        {
                            continue;
                        }

                        CPDBHWriteHelper.SetValueToArray(
                            m_gd,
                            notify_list,
                            tag_list[i].ItemList[j].IndexInFixedList,
                            TagItemWrittenStatus.NotWritten,
                            0);
                    }
                }

                *pNotifiedItemCount += notify_list.Count;

                resident_writing_status_notifier.AddProgressReportIntoNotifyBuffer(notify_list);

                #endregion

                // Returning true tells the caller not to retry the cancelled range.
                return true;// no retry
            }

            #region 書き込みリクエストの準備

            //ここからは、FCSへの書込みモジュール呼び出しを行う。
            if (CPDBHWriteHelper.BeginRequest(
                m_gd,
                pUser,
                pLogonUser,
                console_no,
                nAccessID) == false)
            {
                // On this failure, and the SetTagData failure below, nothing is added to the
                // notifier or to *pNotifiedItemCount.
                LogUtil.Write(LogType.ERROR, "SendData() Error while Writing by PDBH");
                return false;
            }


            // Both ends of the range are inclusive; fromIndex 0 and toIndex 2 set three tags.
            for (i = fromIndex; i <= toIndex; i++)
            {
                // Tag／ペアの入力データをセットする
                if (CPDBHWriteHelper.SetTagData(m_gd, tag_list[i])
                    == false)
                {
                    // It stops at the first tag that fails, and tags set earlier in this loop stay
                    // in m_gd.
                    LogUtil.Write(LogType.ERROR, "GetResult() Error while Writing by PDBH");
                    return false;
                }// end if
            }// end for

            #endregion

            //入力データチェック結果をTagItemDataToBeWrittenに設定する
            if (resident_writing_status_notifier != null)
            {
                NotifyFromResidentTagItemDataList notify_list = new NotifyFromResidentTagItemDataList();
                for (i = fromIndex; i <= toIndex; i++)
                {
                    int j;

                    for (j = 0; j < tag_list[i].ItemList.Count; j++)
                    {
                        if (tag_list[i].ItemList[j].BufferIndex == -1)
                        {
                            continue;
                        }

                        // WriteResult and ErrorCode are read only after SetTagData has run for the
                        // whole range, and the error code is narrowed to ushort.
                        CPDBHWriteHelper.SetValueToArray(
                            m_gd,
                            notify_list,
                            tag_list[i].ItemList[j].IndexInFixedList,
                            tag_list[i].ItemList[j].WriteResult,
                            (ushort)tag_list[i].ItemList[j].ErrorCode);

                    }// for(j)=for each item in a tag

                }// end for

                *pNotifiedItemCount += notify_list.Count;

                resident_writing_status_notifier.AddProgressReportIntoNotifyBuffer(notify_list);
            }
            return true;
        }

        /// <summary>
        /// Returns true only for a non-null notifier whose CancellationPending is true, the same
        /// test WriteSub applies before skipping the write.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsCanceling(ResidentWritingStatusNotifier resident_writing_status_notifier)
        {
            if (resident_writing_status_notifier != null && resident_writing_status_notifier.CancellationPending)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Ctor - Dispose

        /// <summary>
        /// The group-data buffer is sized by MAX_WRITE_ITEM_COUNT_PAR_REQUEST, and the workers and
        /// buffer are created here for WriteSub to use.
        /// </summary>
        public CPDBHWrite()
        {
            this.m_pBandLimitationWorkerForFCS =
                NativeMethod.BKHAlarmSetpointBandLimitationWorkerNew();
            this.m_pBandLimitationWorkerForHistrical =
                NativeMethod.BKHAlarmSetpointBandLimitationWorkerNew();
            this.m_gd =
                NativeMethod.BKHAlarmSetpointGroupDataNew(
                    ASPDefine.MAX_WRITE_ITEM_COUNT_PAR_REQUEST.Value);
        }


        /// <summary>
        /// Native resources are released only when disposing is true; a call with false does
        /// nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the native resources were already released above.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// The FCS worker is prepared and executed with the full item count, while the historical
        /// one is used only when SAVE_HISTORICAL_MESSAGE is set.
        /// </summary>
        private CBKHAlarmSetpointBandLimitationWorker* m_pBandLimitationWorkerForFCS;
        private CBKHAlarmSetpointBandLimitationWorker* m_pBandLimitationWorkerForHistrical;

        /// <summary>
        /// Group data shared by the band-limitation step, the request helpers and the status
        /// reports; its nCount decides whether WriteSub does anything.
        /// </summary>
        private CBKHAlarmSetpointGroupData* m_gd;

        #endregion

    }
}
