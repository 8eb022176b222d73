/*
 * Immutable start-up data for collections: two identifiers plus the unlock and panel-hidden flags.
 */
namespace BRITEVEX.Collections.Api.Dto
{
    public class CollectionsInitDataDto
    { 
        /// <summary>
        /// Getter-only properties are assigned once in the constructor and cannot change
        /// afterwards.
        /// </summary>
        public string CollectionsResourceId { get; }

        public string CollectionsId { get; }

        public bool IsCollectionsUnlocked { get; }

        public bool IsPanelHidden { get; }

        public CollectionsInitDataDto(string collectionsResourceId, string collectionsId, bool isCollectionsUnlocked, bool isPanelHidden)
        {
            CollectionsResourceId = collectionsResourceId;
            CollectionsId = collectionsId;
            IsCollectionsUnlocked = isCollectionsUnlocked;
            IsPanelHidden = isPanelHidden;
        }

        /// <summary>
        /// Only the two ids appear here, and the flags are left out, so two instances with
        /// different flags print the same text.
        /// </summary>
        public override string ToString()
        {
            return "Id=" + CollectionsId + ", ResourceId=" + CollectionsResourceId;
        }
    }
}
