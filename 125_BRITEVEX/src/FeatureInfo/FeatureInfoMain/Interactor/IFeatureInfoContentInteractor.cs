/*
 * Exposes feature-info content as a string, with an event that signals the content should be read
 * again.
 */
using System;

namespace BRITEVEX.FeatureInfo.FeatureInfoMain.Interactor {
    public interface IFeatureInfoContentInteractor {
        event Action OnRefreshNeeded;

        string GetContent();
    }
}
