// Stand-in for the framework's registration tagging (BRITEVEX.AutofacExtensions.LifetimeScopeHandler): a registration
// is tagged with the scopes it is meant for; the tags are kept as the registration's metadata, and the registration
// resolves as it is registered.
using Autofac;
using Autofac.Builder;

namespace BRITEVEX.AutofacExtensions.LifetimeScopeHandler
{
    public static class LifetimeScopeTagsExtensions
    {
        public const string TagsMetadataKey = "LifetimeScopeTags";

        public static IRegistrationBuilder<TLimit, TActivatorData, TStyle> ConfigureTags<TLimit, TActivatorData, TStyle>(
            this IRegistrationBuilder<TLimit, TActivatorData, TStyle> registration, params string[] tags)
        {
            return registration.WithMetadata(TagsMetadataKey, tags);
        }

        /// <summary>A registration made through the builder itself (a bus command): its tags are not kept apart.</summary>
        public static ContainerBuilder ConfigureTags(this ContainerBuilder builder, params string[] tags)
        {
            return builder;
        }
    }
}
