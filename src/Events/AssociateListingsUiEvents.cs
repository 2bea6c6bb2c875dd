/*
 * Argument holders for UI interactions. Fields such as CanPerformAdd, WasCancelled and
 * NewClientAdded are writable, so a handler can pass a result back to the code that raised the
 * event.
 */
using System;

namespace HomeBase.Events
{
    public class AddAssociationClickedEventArgs
    {
        public int SelectedItemsToAdd;
        public bool CanPerformAdd;
    }

    public class PromptUserForCredentialsEventArgs : EventArgs
    {
        public bool WasCancelled;
    }

    public class AddNewClientClickedEventArgs
    {
        public string InitialClientName;
        public bool NewClientAdded;
    }

    public class GridSelectionChangedEventArgs
    {
        public int SelectedRowCount;
    }
}
