// Stand-in for the function providers behind the function link (they open windows, call up
// operations and so on in the station, which cannot be had here): carries out nothing, records
// each function it is asked to carry out (Executed). Its design part edits a function written as
// "Function(parameter, parameter)".
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;

namespace DataLink.StandIns
{
    public class RecordingFunctionProvider : IFunctionRuntimeProvider, IFunctionDesignProvider
    {
        private static readonly List<KeyValuePair<string, ExecutionArgs>> executed = new List<KeyValuePair<string, ExecutionArgs>>();

        private string functionAndParameter = string.Empty;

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

        public string DisplayName
        {
            get { return "Recording function provider"; }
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

        public string GetFunctionAndParameterString()
        {
            return this.functionAndParameter;
        }

        public void SetFunctionAndParameterString(string functionAndParameter)
        {
            this.functionAndParameter = functionAndParameter ?? string.Empty;
        }

        public string GetFunctionString()
        {
            int open = this.functionAndParameter.IndexOf('(');
            return open < 0 ? this.functionAndParameter : this.functionAndParameter.Substring(0, open).Trim();
        }

        public IList<string> GetReplaceableParameterString()
        {
            List<string> parameters = new List<string>();
            int open = this.functionAndParameter.IndexOf('(');
            int close = this.functionAndParameter.LastIndexOf(')');
            if (open >= 0 && close > open)
            {
                foreach (string parameter in this.functionAndParameter.Substring(open + 1, close - open - 1).Split(','))
                {
                    parameters.Add(parameter.Trim());
                }
            }

            return parameters;
        }

        public void SetReplaceableParameterString(IList<string> parameters)
        {
            this.functionAndParameter = this.GetFunctionString() + "(" + string.Join(", ", parameters) + ")";
        }
    }
}
