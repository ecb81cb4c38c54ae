using System.Runtime.CompilerServices;

// The undo/redo tests drive the internal command invoker through its transaction notifications.
[assembly: InternalsVisibleTo("Welbetor.Tests")]
