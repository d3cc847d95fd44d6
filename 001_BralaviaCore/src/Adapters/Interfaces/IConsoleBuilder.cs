/*
 * Runs a console build and reports its outcome as a single bool.
 */
namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IConsoleBuilder
    {
        /// <summary>
        /// EJECUTA
        /// </summary>
        bool Execute();
    }
}
