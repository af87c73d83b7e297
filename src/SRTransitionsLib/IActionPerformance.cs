/*
 * Declares chainable hooks for start, update and finish callbacks; each returns the
 * IActionPerformance, so calls can be chained.
 */
using System;

namespace SRTransitionsLib
{
    public delegate void ActionCallBack();

    public interface IActionPerformance
    {
        Type GetEventComponent();

        IActionPerformance OnStartAction(ActionCallBack callBack);

        IActionPerformance OnUpdateAction(ActionCallBack callBack);

        IActionPerformance OnFinishAction(ActionCallBack callBack);
    }
}
