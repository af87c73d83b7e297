/*
 * Extends ICameraAction with KillAll and DoInSert of other camera actions; the delegate takes one
 * ICameraAction.
 */
namespace SRTransitionsLib
{
    public delegate void SeuqcenActionEvent(ICameraAction endCameraAction);

    public interface ISequenceAction : ICameraAction
    {
        void KillAll();

        void DoInSert(ICameraAction cameraAction);
    }
}
