/*
 * Named string values for the collection set status.
 */
namespace BRITEVEX.Collections.Api.Configs
{
    public class CollectionsStatus
    {
        public const string Empty = "EMPTY";
        public const string Completed = "COMPLETED";
    }
}
