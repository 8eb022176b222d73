using System;
using System.Collections.Generic;

namespace SocialNetwork
{
    /// <summary>
    /// Registry of optional features keyed by the exact type argument used at registration; a
    /// feature registered as a concrete class is not found when asked for by an interface it
    /// implements.
    /// </summary>
    public class SocialNetworkBase : ISocialNetwork
    {
        /// <summary>
        /// Returns true if Feature is supported.
        /// </summary>
        /// <typeparam name="TFeature">Feature type.</typeparam>
        /// <returns>True if feature is supported.</returns>
        public bool IsFeatureSupported<TFeature>()
            where TFeature : class
        {
            return IsFeatureSupported(typeof(TFeature));
        }

        /// <summary>
        /// Returns feature instance.
        /// </summary>
        /// <typeparam name="TFeature">Interface type.</typeparam>
        /// <returns>Interface instance.</returns>
        /// <exception cref="NotSupportedException">Feature is not supported</exception>
        public TFeature Get<TFeature>() where TFeature : class
        {
            var featureType = typeof (TFeature);
            // Check first so an unsupported feature raises NotSupportedException naming the type
            // instead of a KeyNotFoundException from the dictionary.
            if (IsFeatureSupported(featureType))
            {
                return Get<TFeature>(featureType);
            }
            throw new NotSupportedException(featureType.FullName);
        }

        /// <summary>
        /// Returns if supported feature
        /// </summary>
        /// <typeparam name="TFeature">Interface type.</typeparam>
        /// <param name="feature">feature, if supported, else null</param>
        /// <returns>True if supported, else false.</returns>
        public bool TryGetFeature<TFeature>(out TFeature feature) where TFeature : class
        {
            var typeFeature = typeof (TFeature);
            var isSupported = IsFeatureSupported(typeFeature);
            // When unsupported, feature is set to null and false is returned; no exception is
            // thrown.
            feature = isSupported ? Get<TFeature>(typeFeature) : null;
            return isSupported;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the same TFeature is registered twice, so
        /// each feature type can be registered only once.
        /// </summary>
        protected void Register<TFeature>(TFeature feature) where TFeature : class
        {
            _features.Add(typeof(TFeature), feature);
        }

        /// <summary>
        /// Returns true if Feature is supported.
        /// </summary>
        /// <param name="featureType">Type of feature</param>
        /// <returns>True if feature is supported.</returns>
        private bool IsFeatureSupported(Type featureType)
        {
            return _features.ContainsKey(featureType);
        }
        
        /// <summary>
        /// Returns feature instance.
        /// </summary>
        /// <typeparam name="TFeature">Interface type.</typeparam>
        /// <param name="featureType">Type of feature</param>
        /// <returns>Interface instance.</returns>
        private TFeature Get<TFeature>(Type featureType) where TFeature : class
        {
            // The stored object was added under typeof(TFeature), so the cast succeeds unless a
            // null feature was registered, in which case this returns null.
            return _features[featureType] as TFeature;
        }

        private readonly Dictionary<Type, object> _features = new Dictionary<Type, object>();
    }
}
