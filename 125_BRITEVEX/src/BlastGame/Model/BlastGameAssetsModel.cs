/*
 * Holds the loaded cover assets of one board: image streams keyed by name and the cover config
 * they were loaded for. The shared Empty instance marks failure, and callers compare against it by
 * reference.
 */
using System.Collections.Generic;
using System.IO;
using BRITEVEX.BlastGame.Model.Dto;

namespace BRITEVEX.BlastGame.Model
{
    public class BlastGameAssetsModel
    {
        public static readonly BlastGameAssetsModel Empty = new BlastGameAssetsModel(
            new Dictionary<string, Stream>(),
            new BlastGameCoverParametersListDto());

        public readonly Dictionary<string, Stream> ImageAssets;
        public readonly BlastGameCoverParametersListDto CoverParametersList;

        public BlastGameAssetsModel(
            Dictionary<string, Stream> imageAssets,
            BlastGameCoverParametersListDto coverParametersList)
        {
            ImageAssets = imageAssets;
            CoverParametersList = coverParametersList;
        }
    }
}
