/*
 * Adds two fade setups to IActionPerformance, one for a UI Image and one for a Material; each
 * takes a duration and an end value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SRTransitionsLib
{
    /// <summary>
    /// 渐变效果
    /// </summary>
    public interface ICameraFadeActionPerformance : IActionPerformance
    {
        ICameraFadeActionPerformance SetFadeTarget(Image image, float duringtime, float endvalue);

        ICameraFadeActionPerformance SetFadeTarget(Material material, float duringtime, float endvalue);
    }
}
