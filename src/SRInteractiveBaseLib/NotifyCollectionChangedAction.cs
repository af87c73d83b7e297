/*
 * Names the five kinds of change a collection can report: add, remove, replace, move and reset.
 */
namespace SRInteractiveBaseLib
{
    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset
    }
}
