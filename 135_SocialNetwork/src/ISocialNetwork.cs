using System;

namespace SocialNetwork
{
    /// <summary>
    /// Access point for optional per-network features; check or try-get before using Get when
    /// support is uncertain.
    /// </summary>
    public interface ISocialNetwork
    {
        /// <summary>
        /// Returns feature instance.
        /// </summary>
        /// <typeparam name="TFeature">Interface type.</typeparam>
        /// <returns>Interface instance.</returns>
        /// <exception cref="NotSupportedException">Feature is not supported</exception>
        TFeature Get<TFeature>() where TFeature : class;

        /// <summary>
        /// Returns true if Feature is supported.
        /// </summary>
        /// <typeparam name="TFeature">Feature type.</typeparam>
        /// <returns>True if feature is supported.</returns>
        bool IsFeatureSupported<TFeature>() where TFeature : class;

        /// <summary>
        /// Returns if supported feature
        /// </summary>
        /// <typeparam name="TFeature">Interface type.</typeparam>
        /// <param name="feature">feature, if supported, else null</param>
        /// <returns>True if supported, else false.</returns>
        bool TryGetFeature<TFeature>(out TFeature feature) where TFeature : class;
    }
}
