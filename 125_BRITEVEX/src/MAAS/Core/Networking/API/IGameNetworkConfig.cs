using System.Collections.Generic;
using BRITEVEX.MAAS.Core.Pipe;

namespace BRITEVEX.MAAS.Core.Networking.API
{
    /// <summary>
    /// Network settings for a game service: its name and the map from pipe name to the next pipe to
    /// call.
    /// </summary>
    public interface IGameNetworkConfig
    {
        /// <summary>
        /// Имя сервиса.
        /// </summary>
        string ServiceName { get; }

        /// <summary>
        /// Словарь &lt;имя пайпа, следующий пайп&gt;.
        /// </summary>
        Dictionary<string, NextPipe> Pipes { get; }
    }
}
