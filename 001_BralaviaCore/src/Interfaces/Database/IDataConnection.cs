/*
 * Settings contract for a service's database id and endpoints, plus service name, version, log
 * prefix, open flag and local IP.
 */
namespace Bralavia.Core.Interfaces.Database
{
  public interface IDataConnection
  {
    int DbId { get; set; }

    string DbPrincipal { get; set; }

    string DbMirror { get; set; }

    string ServiceName { get; set; }

    string Version { get; set; }

    string LogPrefix { get; set; }

    bool IsOpen { get; set; }

    string LocalIP { get; set; }
  }
}
