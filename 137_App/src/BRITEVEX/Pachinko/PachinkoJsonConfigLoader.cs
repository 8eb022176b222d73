using System.IO;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using ContentSystem;
using Core.Http;
using Newtonsoft.Json;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.Pachinko
{
    /// <summary>
    /// Reads the pachinko board and path json files (written from its callers, PachinkoLoadConfigCommand and
    /// PachinkoGetPathCommand): a bundled file from the content registered under its path's first folder, a web
    /// file from the media folder (CDN) under "pachinko" (the folder name is guessed). A file that can't be read
    /// gives null, as the callers check.
    /// </summary>
    public class PachinkoJsonConfigLoader
    {
        private readonly IContentProvider _contentProvider;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _cdn;

        public PachinkoJsonConfigLoader(IContentProvider contentProvider, IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _contentProvider = contentProvider;
            _requestConveyor = requestConveyor;
            _cdn = communicatorBuilder.Build("stage_data:media_folder_path", ServerCommunicatorType.CDN);
        }

        public Task<T> LoadFromAsset<T>(string path) where T : class
        {
            var slash = path.IndexOf('/');
            var key = path.Substring(0, slash);
            if (!_contentProvider.Contains(key))
                return Task.FromResult<T>(null);
            using (var node = _contentProvider.Get(key))
            using (var stream = node.ContentManager.OpenStream(path.Substring(slash + 1)))
            {
                if (stream == null)
                    return Task.FromResult<T>(null);
                using (var reader = new StreamReader(stream))
                    return Task.FromResult(JsonConvert.DeserializeObject<T>(reader.ReadToEnd()));
            }
        }

        public async Task<T> LoadFromWeb<T>(string path) where T : class
        {
            try
            {
                var request = new RpcAddress(_cdn, "pachinko" + path, RequestPlacement.Body, HttpMethod.Get);
                return await _requestConveyor.MakeRequest<T>(request, () => null, new RequestExecutionParams(false));
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
