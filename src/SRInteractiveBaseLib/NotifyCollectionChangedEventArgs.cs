/*
 * Event arguments that carry only the kind of collection change, fixed at construction.
 */
using System;

namespace SRInteractiveBaseLib
{
    public class NotifyCollectionChangedEventArgs : EventArgs
    {
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action)
        {
            Action = action;
        }

        public NotifyCollectionChangedAction Action { get; }
    }
}
