/*
 * Feature model that exposes the remaining time as a settable TimeSpan.
 */
using System;

namespace BRITEVEX.HiddenObject.Model {
    public interface IHiddenObjectFeatureModel {
        TimeSpan TimeLeft { get; set; }
    }
}
