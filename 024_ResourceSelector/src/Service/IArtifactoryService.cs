/*
 * Service-level artifact lookup that returns a model for a resource id.
 */
using System.Threading.Tasks;
using ResourceSelector.Service.Model;

namespace ResourceSelector.Service
{
    public interface IArtifactoryService
    {
        Task<ArtifactModel> GetArtifactInfos(string resourceId);
    }
}
