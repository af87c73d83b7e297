/*
 * Declares chainable setters for a path, a duration, a delay and a target Transform. Each returns
 * the interface, so the calls can be chained in any order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SRTransitionsLib
{
    public interface ITrajectoryExtern
    {
        ITrajectoryExtern SetPath(List<Vector3> path);

        /// <param name="duringtime">持续时间</param>
        ITrajectoryExtern SetDuringtime(float duringtime);

        ITrajectoryExtern SetDelay(float delayTime);

        ITrajectoryExtern SetTarget(Transform target);
    }
}
