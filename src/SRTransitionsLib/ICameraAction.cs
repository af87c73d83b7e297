/*
 * Declares three calls for a camera action: Play, Stop and OnProcess.
 */
namespace SRTransitionsLib
{
    public interface ICameraAction
    {
        void Play();

        void Stop();

        void OnProcess();
    }
}
