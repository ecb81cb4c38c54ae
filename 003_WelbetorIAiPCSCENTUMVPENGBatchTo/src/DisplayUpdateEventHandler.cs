/*
 * Declares a public delegate for display updates, taking sender and EventArgs.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public delegate void DisplayUpdateEventHandler(object sender, EventArgs e);
}
