// Stand-in for the design part of the function providers behind the function link (their own
// function editors, which cannot be had here): a plain text box holding the function written as
// "Function(parameter, parameter)", shown by the function link page and saved on the command source.
using System.Collections.Generic;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;

namespace DataLink.StandIns
{
    public class RecordingFunctionEditor : TextBox, IFunctionDesignProvider
    {
        public string DisplayName
        {
            get { return "Recording function provider"; }
        }

        public string GetFunctionAndParameterString()
        {
            return this.Text;
        }

        public void SetFunctionAndParameterString(string functionAndParameter)
        {
            this.Text = functionAndParameter ?? string.Empty;
        }

        public string GetFunctionString()
        {
            int open = this.Text.IndexOf('(');
            return open < 0 ? this.Text : this.Text.Substring(0, open).Trim();
        }

        public IList<string> GetReplaceableParameterString()
        {
            List<string> parameters = new List<string>();
            int open = this.Text.IndexOf('(');
            int close = this.Text.LastIndexOf(')');
            if (open >= 0 && close > open)
            {
                foreach (string parameter in this.Text.Substring(open + 1, close - open - 1).Split(','))
                {
                    parameters.Add(parameter.Trim());
                }
            }

            return parameters;
        }

        public void SetReplaceableParameterString(IList<string> parameters)
        {
            this.Text = this.GetFunctionString() + "(" + string.Join(", ", parameters) + ")";
        }
    }
}
