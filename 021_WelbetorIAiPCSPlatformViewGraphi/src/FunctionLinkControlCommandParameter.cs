using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>
    /// Wrapper class for control usage that simulates command parameter and command source.
    /// </summary>
    public class FunctionLinkControlCommandParameter : FunctionLinkCommandParameter
    {
        /// <summary>
        /// The command source is kept apart from the base parameter. It stays null until
        /// SetCommandsource is called, and GetCommandSource returns whatever was last set.
        /// </summary>
        private ICommandSource commandSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionLinkControlCommandParameter"/> class.
        /// </summary>
        public FunctionLinkControlCommandParameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionLinkControlCommandParameter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="functionAndParameter">The function and parameter.</param>
        public FunctionLinkControlCommandParameter(string provider, string functionAndParameter)
            : base(provider, functionAndParameter)
        {
        }

        /// <summary>
        /// Gets the command source.
        /// </summary>
        /// <returns>ICommandSource object.</returns>
        public ICommandSource GetCommandSource()
        {
            return this.commandSource;
        }

        /// <summary>
        /// Sets the commandsource.
        /// </summary>
        /// <param name="commandSource">The command source.</param>
        public void SetCommandsource(ICommandSource commandSource)
        {
            this.commandSource = commandSource;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Every instance returns the same resource text, whatever its provider or function, so
            // instances cannot be told apart by their string form.
            return Resources.FunctionLinkControlToString;
        }
    }
}
