/*
 * Adds KillAll and DoInsert to IActionPerformance; DoInsert accepts any action performance,
 * including another sequence.
 */
namespace SRTransitionsLib
{
    /// <summary>
    /// 如果需要穿插其他动画，静载的动画需要放在最后结束位置
    /// </summary>
    public interface ICameraSequenceActionPerformance : IActionPerformance

    {
        ICameraSequenceActionPerformance KillAll();

        ICameraSequenceActionPerformance DoInsert(IActionPerformance cameraAction);
    }
}
