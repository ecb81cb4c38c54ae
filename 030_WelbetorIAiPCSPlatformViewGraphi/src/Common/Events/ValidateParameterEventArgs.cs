using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events
{
    /// <summary>
    /// A function and its parameters (FunctionAndParameter) of a provider are being validated;
    /// a handler that finds them wrong clears IsValid and tells why (ErrorMessage).
    /// </summary>
    public class ValidateParameterEventArgs : EventArgs
    {
        public ValidateParameterEventArgs(string provider, string functionAndParameter)
        {
            this.Provider = provider;
            this.FunctionAndParameter = functionAndParameter;
            this.IsValid = true;
        }

        public string Provider { get; private set; }

        public string FunctionAndParameter { get; private set; }

        public bool IsValid { get; set; }

        public string ErrorMessage { get; set; }
    }
}
