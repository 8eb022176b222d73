/*
 * Contract for the animation manager. Init supplies the executor map, the series list and the
 * version. PlayAnimation runs an animation chosen by feature, animation id and trigger, with an
 * optional callback and context. Skip interrupts by trigger key, and the report and graph methods
 * return text.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IAnimationManager : IDisposable
    {
        void Init(Dictionary<string, IFeatureExecutor> animCollection, string[] seriesExecutesList,
                  ArtEngineVersion version);

        void PlayAnimation(string featureId, string animId, string trigger, IDataMessage msg,
                           Action action = null, AnimationContext context = null);

        void SetFeatureExecutor(string key, IFeatureExecutor value);
        void Skip(string triggerKey);

        string Report();
        string ReportMessages();

        string Graph();
        string GraphDescendant(string deep);
    }
}
