/*
 * Abstraction over the artifact search, returning parsed results for a pattern.
 */
using System.Threading.Tasks;
using ResourceSelector.Api.Dto;

namespace ResourceSelector.Api
{
    public interface IArtifactoryApi
    {
        Task<ArtifactDto> GetArtifactInfos(string zipFileSearchPattern);
    }
}
