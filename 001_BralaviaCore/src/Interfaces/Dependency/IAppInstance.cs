/*
 * Describes an application instance by its name and lets callers ask whether it is running.
 */
namespace Bralavia.Core.Interfaces.Dependency
{
    public interface IAppInstance
    {
        string AppName { get; }
        bool IsRunning();
    }
}
