/*
 * Contract for running a console service's start-up sequence, returning a success flag.
 */
namespace Bralavia.Core.Interfaces.Console
{
  public interface IConsoleBuilder
  {
    bool Execute();
  }
}
