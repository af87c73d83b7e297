/*
 * Subscribes handlers to view models' PropertyChanged and records each pair in one static list.
 * RemoveAllBindings then unsubscribes every recorded handler at once and empties the list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SRInteractiveBaseLib
{
    /// <summary>
    /// Binds views to the changes of their view models.
    /// </summary>
    public static class DataBinding
    {
        private static readonly List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>> bindings =
            new List<KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>>();

        public static void Bind(INotifyPropertyChanged viewModel, PropertyChangedEventHandler handler)
        {
            viewModel.PropertyChanged += handler;
            // The same pair bound twice is subscribed and recorded twice, and both subscriptions
            // are removed later.
            bindings.Add(new KeyValuePair<INotifyPropertyChanged, PropertyChangedEventHandler>(viewModel, handler));
        }

        public static void RemoveAllBindings()
        {
            foreach (var binding in bindings)
            {
                binding.Key.PropertyChanged -= binding.Value;
            }
            bindings.Clear();
        }
    }
}
