/*
 * Looks up the available builds of a resource in Artifactory and turns the raw response into
 * read-only models. The resolution from app settings becomes part of a wildcard file pattern
 * passed to the API. Each result entry is then mapped to an item with its properties, creation
 * time and download address.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ResourceSelector.Api;
using ResourceSelector.Service.Model;
using XLog;
using ArtifactModel = ResourceSelector.Service.Model.ArtifactModel;
using BRITEVEX.Contracts.Settings;
using SF.Common.Logging;

namespace ResourceSelector.Service
{
    public class ArtifactoryService : IArtifactoryService
    {
        private readonly IArtifactoryApi _artifactoryApi;
        private readonly IAppSettings _appSettings;

        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(ArtifactoryService), null);

        public ArtifactoryService(IArtifactoryApi artifactoryApi, IAppSettings appSettings)
        {
            _artifactoryApi = artifactoryApi;
            _appSettings = appSettings;
        }

        public async Task<ArtifactModel> GetArtifactInfos(string resourceId)
        {
            var appResolution = _appSettings.ResourceResolution;
            // Without a configured resolution no query is made and the shared empty model is
            // returned.
            if(!appResolution.HasValue)
            {
                Log.Error(LogCategory.Api, "Failed to retrieve ResourceResolution from settings");
                return ArtifactModel.Empty;
            }
            // For resourceId "lobby" and resolution 2 the pattern is "sm-*lobby-*x2-*.zip", which
            // matches any version of that resource at that resolution.
            var anyVersion = $"sm-*{resourceId}-*x{appResolution.Value}-*.zip";
            var artifact = await _artifactoryApi.GetArtifactInfos(anyVersion);
            // A null response maps to the empty model, so callers get a model with no results
            // rather than null.
            return artifact == null ? ArtifactModel.Empty : BuildModel(artifact);
        }

        private ArtifactModel BuildModel(Api.Dto.ArtifactDto artifactDto)
        {
            var artifactItems = new List<ArtifactItemModel>(artifactDto.results.Length);
            foreach (var artifactItemModel in artifactDto.results)
            {
                // DateTime.Parse throws FormatException when the created text is not a date, which
                // stops the whole mapping.
                artifactItems.Add(new ArtifactItemModel(BuildProperties(artifactItemModel.properties),
                    DateTime.Parse(artifactItemModel.created), artifactItemModel.downloadUri));
            }

            return new ArtifactModel(artifactItems);
        }

        private ArtifactItemPropertiesModel BuildProperties(Api.Dto.ArtifactItemPropertiesDto propertiesDto)
        {
            // Only the first value of each property array is used, so an empty array throws
            // IndexOutOfRangeException.
            return new ArtifactItemPropertiesModel(propertiesDto.CRC32[0], propertiesDto.Locale[0], Convert.ToInt64(propertiesDto.Size[0]),
                propertiesDto.Version[0]);
        }
    }
}
