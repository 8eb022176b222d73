/*
 * HTTP settings, plus per-attempt minimal waits and network polling interval for retries.
 */
using Core.Http;

namespace ApiCommunication.Http
{
  public interface IClientHttpSettings
  {
    HttpSettings CoreHttpSettings { get; }
    int[] MinimalResponseTimesInMs { get; }
    int NetworkCheckIntervalMs { get; }
  }
}
