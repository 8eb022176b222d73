// Stand-in for the framework's server communicators (SF.Common.Dal.Communicators.ServerCommunicator): the game's
// server services that RpcAddress values name, each an IServerCommunicator whose BaseUrl is the service's path on
// the game's server; a service's answer is read as the requested type.
using System;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;

namespace SF.Common.Dal.Communicators
{
    public partial class ServerCommunicator : IServerCommunicator
    {
        /// <summary>Installation tracking, on the game server's own address.</summary>
        public static readonly ServerCommunicator InstallationTrackingService = new ServerCommunicator(nameof(InstallationTrackingService), string.Empty);

        /// <summary>The player's feature and segment flags (083's UriResolver reads its path from stage_data:game_features_server_path).</summary>
        public static readonly ServerCommunicator FeatureSegmentation = new ServerCommunicator(nameof(FeatureSegmentation), "game_features");

        public ServerCommunicator(string name, string baseUrl)
        {
            Name = name;
            BaseUrl = baseUrl;
        }

        /// <summary>These services send no error envelope: an error status is reported by its status alone.</summary>
        public bool SupportsErrorResponse => false;
        public string Name { get; }
        public string BaseUrl { get; }

        public UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate) =>
            new UniformResponse<T>((T)responseDataDelegate(typeof(T)));

        public UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate) =>
            throw new InvalidOperationException($"{Name} sends no error responses to read (SupportsErrorResponse is false)");

        public override string ToString() => Name;
    }
}
