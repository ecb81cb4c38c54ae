/*
 * Signature of handlers that receive the sender and a FunctionLinkSavedEventArgs.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Events
{
    public delegate void FunctionLinkSavedEventHandler(object sender, FunctionLinkSavedEventArgs e);
}
