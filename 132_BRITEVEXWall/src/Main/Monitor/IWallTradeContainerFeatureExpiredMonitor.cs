/*
 * Watches the trade container features added to it and raises FeatureExpired; it must be disposed.
 */
using BRITEVEX.Wall.Model.Trade;
using System;

namespace BRITEVEX.Wall.Main.Monitor
{
    public interface IWallTradeContainerFeatureExpiredMonitor : IDisposable
    {
        void AddMonitoredFeatures(WallTradeContainerFeatureModel[] featureModels);
        event Action FeatureExpired;
    }
}
