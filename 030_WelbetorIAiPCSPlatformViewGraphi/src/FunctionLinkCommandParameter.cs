using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink
{
    /// <summary>
    /// The parameter of the function link command on a command source: the name of the provider
    /// that carries out the function, and the function with its parameters.
    /// </summary>
    public class FunctionLinkCommandParameter : ICloneable
    {
        public FunctionLinkCommandParameter()
        {
        }

        public FunctionLinkCommandParameter(string provider, string functionAndParameter)
        {
            this.Provider = provider;
            this.FunctionAndParameter = functionAndParameter;
        }

        public string Provider { get; set; }

        public string FunctionAndParameter { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
