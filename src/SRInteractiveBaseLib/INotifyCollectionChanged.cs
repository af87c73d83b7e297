/*
 * Declares the CollectionChanged event and its handler, which receives the sender and
 * NotifyCollectionChangedEventArgs.
 */
namespace SRInteractiveBaseLib
{
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);

    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
