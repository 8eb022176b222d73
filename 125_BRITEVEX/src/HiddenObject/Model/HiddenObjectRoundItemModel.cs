/*
 * Immutable round item: its id and whether it carries the new badge from the round state DTO.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectRoundItemModel
    {
        public readonly string Id;
        public readonly bool IsNew;

        public HiddenObjectRoundItemModel(
            string id,
            bool isNew)
        {
            Id = id;
            IsNew = isNew;
        }
    }
}
