/*
 * Wraps the list of builds found for one resource; the shared Empty instance is returned when the
 * lookup yields nothing.
 */
using System.Collections.Generic;

namespace ResourceSelector.Service.Model
{
    public class ArtifactModel
    {
        public static readonly ArtifactModel Empty = new ArtifactModel(new List<ArtifactItemModel>(0));

        public readonly IReadOnlyList<ArtifactItemModel> Results;

        public ArtifactModel(IReadOnlyList<ArtifactItemModel> results)
        {
            Results = results;
        }
    }
}
