/*
 * Exposes an application name and a check of whether the instance is running.
 */
namespace Bralavia.Core.Interfaces
{
    public interface IAppInstance
    {
        string AppName { get; }
        bool IsRunning();
    }
}
