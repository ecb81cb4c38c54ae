// Stand-in for the function providers behind the function link (they open windows, call up
// operations and so on in the station, which cannot be had here): carries out nothing, records
// each function it is asked to carry out (Executed). Its design part, the editor the function
// link page shows, is RecordingFunctionEditor (named by the provider's configuration item).
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;

namespace DataLink.StandIns
{
    public class RecordingFunctionProvider : IFunctionRuntimeProvider
    {
        private static readonly List<KeyValuePair<string, ExecutionArgs>> executed = new List<KeyValuePair<string, ExecutionArgs>>();

        /// <summary>
        /// The functions carried out so far, in order, with their arguments.
        /// </summary>
        public static IList<KeyValuePair<string, ExecutionArgs>> Executed
        {
            get
            {
                lock (executed)
                {
                    return new List<KeyValuePair<string, ExecutionArgs>>(executed);
                }
            }
        }

        public bool CanExecute(string functionAndParameter)
        {
            return !string.IsNullOrEmpty(functionAndParameter);
        }

        public void Execute(string functionAndParameter, ExecutionArgs args)
        {
            lock (executed)
            {
                executed.Add(new KeyValuePair<string, ExecutionArgs>(functionAndParameter, args));
            }
        }
    }
}
