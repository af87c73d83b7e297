/*
 * Lists binding directions: default, one way, two way, and one way back to the source.
 */
namespace SRInteractiveBaseLib
{
    public enum BindingMode
    {
        Default,
        OneWay,
        TwoWay,
        OnewayToSource
    }
}
