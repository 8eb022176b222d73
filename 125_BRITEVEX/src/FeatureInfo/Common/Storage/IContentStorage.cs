/*
 * A settable list of strings that holds feature-info content.
 */
using System.Collections.Generic;

namespace BRITEVEX.FeatureInfo.Common.Storage {
    public interface IContentStorage {
        IList<string> Content { get; set; }
    }
}
