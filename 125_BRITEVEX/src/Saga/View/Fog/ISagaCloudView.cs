/*
 * Defines a fog cloud view that exposes its size, its idle and fade-out animation actions and its
 * transform model, along with a cloud state enum.
 */
using Monosyne;
using Monosyne.Models;
using System;

namespace BRITEVEX.Saga.View.Fog
{
    public interface ISagaCloudView
    {
        Size Size { get; }

        Action IdleAnimation { get; }

        Action FadeOutAnimation { get; }

        TransformModel CloudTransformModel { get; }
    }

    public enum SagaCloudState
    {
        /// <summary>
        /// Undefined is set to zero, so a default-initialized SagaCloudState reads as Undefined.
        /// </summary>
        Undefined = 0,
        Hidden,
        Shown,
        Disappearing
    }
}
