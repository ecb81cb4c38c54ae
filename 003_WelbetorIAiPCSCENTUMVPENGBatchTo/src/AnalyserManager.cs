using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Creates the analysers of engineering files and keeps one per kind, file and option, so
    /// that a file is read and parsed once per run.
    /// </summary>
    internal class AnalyserManager
    {
        /// <summary>
        /// Option of GetObject: the flow chart (HISR) is taken from the given file itself, e.g.
        /// an SFC block or unit instrument that holds its own sequence.
        /// </summary>
        private const string OPTION_HISR = "HISR";

        private static readonly object instanceLock = new object();
        private static AnalyserManager instance;

        private readonly Dictionary<string, object> analysers = new Dictionary<string, object>();
        private string projectName = string.Empty;

        private AnalyserManager()
        {
        }

        /// <summary>
        /// The one instance.
        /// </summary>
        public static AnalyserManager GetInstatnce()
        {
            lock (instanceLock)
            {
                if (instance == null)
                {
                    instance = new AnalyserManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Starts a run on a project: analysers made before are dropped.
        /// </summary>
        public void Initialize(string project)
        {
            lock (analysers)
            {
                projectName = project;
                analysers.Clear();
            }
        }

        /// <summary>
        /// The analyser of a file, made on first use.
        /// </summary>
        /// <param name="type">kind of analyser</param>
        /// <param name="path">file path</param>
        /// <param name="option">"HISR" to parse the flow chart held by the file itself, else empty</param>
        /// <param name="tagTblInfo">tag table row of a tag file, else null</param>
        /// <returns>the analyser; null when the file cannot be read or parsed</returns>
        public object GetObject(AnalyserType type, object path, string option, BKETagTblInfo tagTblInfo)
        {
            string filePath = path as string;
            string key = type.ToString() + "|" + option + "|" + filePath;
            lock (analysers)
            {
                object analyser;
                if (analysers.TryGetValue(key, out analyser))
                {
                    return analyser;
                }

                try
                {
                    analyser = Create(type, filePath, option, tagTblInfo);
                }
                catch (Exception e)
                {
                    Logger.SetExceptionLog(LogType.ERROR, 0, GetType().Name, e);
                    return null;
                }

                if (analyser != null)
                {
                    analysers.Add(key, analyser);
                }
                return analyser;
            }
        }

        private object Create(AnalyserType type, string filePath, string option, BKETagTblInfo tagTblInfo)
        {
            string hisr = null;
            if (option == OPTION_HISR)
            {
                hisr = new BaseFileContents(filePath).GetHISR();
            }

            switch (type)
            {
                case AnalyserType.SFCBlockOperationTag:
                    return new SFCBlockOperationTag(filePath, tagTblInfo);
                case AnalyserType.UnitInstTag:
                    return new UnitInstTag(filePath, projectName, tagTblInfo);
                case AnalyserType.RcpOpProcedure:
                    return new RcpOpProcedure(filePath, projectName);
                case AnalyserType.UnitProcedure:
                    return hisr == null ? new UnitProcedure(filePath, projectName) : new UnitProcedure(filePath, hisr, projectName);
                case AnalyserType.UnitRcpProcedure:
                    return new UnitRcpProcedure(filePath, projectName);
                case AnalyserType.UserFunc:
                    return new UserFunc(filePath);
                case AnalyserType.Sequence:
                    return hisr == null ? new Sequence(filePath) : new Sequence(filePath, hisr);
                case AnalyserType.RecipeHeader:
                    return new RecipeHeader(filePath, projectName);
                case AnalyserType.CommonBlock:
                    return new CommonBlock(filePath);
                case AnalyserType.TrainPathDef:
                    return new TrainPathDef(filePath, projectName);
                case AnalyserType.SebolInclude:
                    return new SebolInclude(filePath);
                default:
                    return null;
            }
        }
    }
}
