/*
 * Declares a disposable executor that is set up with an animation manager, executes or skips
 * against an animation context, and describes itself as graph text.
 */
using ArtEngine.Core.ArtEngine.Implementation;
using System;

namespace ArtEngine.Core.ArtEngine.Contract
{
    public interface IFeatureExecutor : IDisposable
    {
        void Exec(global::ArtEngine.Core.ArtEngine.Implementation.AnimationContext context);

        void Init(IAnimationManager animateManager);

        void Skip(AnimationContext context);

        string Graph();

        string GraphDescendant(string deep);
    }
}
