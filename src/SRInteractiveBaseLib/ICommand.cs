/*
 * Declares a command whose Execute and CanExecute both take an optional object argument that
 * defaults to null.
 */
namespace SRInteractiveBaseLib
{
    public interface ICommand
    {
        void Execute(object o = null);
        bool CanExecute(object o = null);
    }
}
