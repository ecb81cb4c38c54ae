/*
 * Declares callback signatures for transaction events: one receives the transaction itself, the
 * other two receive a sender with open or close arguments.
 */
using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public delegate void TransactionEventHandler(ITransaction transaction, EventArgs args);
    public delegate void TransactionOpenEventHandler(object sender, TransactionOpenEventArgs args);
    public delegate void TransactionCloseEventHandler(object sender, TransactionCloseEventArgs args);
}
