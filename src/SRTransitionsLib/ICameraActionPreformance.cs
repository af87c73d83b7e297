/*
 * Adds chainable target-path and ease setters to IActionPerformance. Because the hooks return only
 * IActionPerformance, SetTarget and SetEase must come before them in a chain.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SRTransitionsLib
{
    public interface ICameraActionPreformance : IActionPerformance
    {
        ICameraActionPreformance SetTarget(GameObject target, List<Vector3> paths, float duringtime);

        ICameraActionPreformance SetEase(Ease easetype);
    }
}
