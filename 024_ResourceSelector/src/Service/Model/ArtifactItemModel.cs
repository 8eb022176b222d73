/*
 * Holds one downloadable build: its properties, its creation time and its download address, all
 * fixed at construction.
 */
using System;

namespace ResourceSelector.Service.Model
{
    public class ArtifactItemModel
    {
        /// <summary>
        /// The Created value of Empty is the date on which the type was initialized, not the
        /// current day at each read.
        /// </summary>
        public static readonly ArtifactItemModel Empty = new ArtifactItemModel(
            new ArtifactItemPropertiesModel(string.Empty, string.Empty, 0, string.Empty),
            DateTime.Today, string.Empty);

        public readonly ArtifactItemPropertiesModel Properties;
        public readonly DateTime Created;
        public readonly string Uri;

        public ArtifactItemModel(ArtifactItemPropertiesModel properties, DateTime created, string uri)
        {
            Properties = properties;
            Created = created;
            Uri = uri;
        }
    }
}
