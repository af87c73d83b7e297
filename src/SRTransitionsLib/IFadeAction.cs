/*
 * Adds a bool query, ShowEffect, to a camera action.
 */
namespace SRTransitionsLib
{
    public interface IFadeAction : ICameraAction
    {
        bool ShowEffect();
    }
}
