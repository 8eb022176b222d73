/*
 * Mutable item record of an id plus found and collected flags. It is filled from a non-null DTO or
 * left at defaults by the parameterless constructor.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectMachineItemModel
    {
        public string Id;
        public bool IsFound;
        public bool IsCollected;

        public HiddenObjectMachineItemModel()
        {
        }

        public HiddenObjectMachineItemModel(HiddenObjectMachineItemDto dto)
        {
            Id = dto.id;
            IsFound = dto.found;
            IsCollected = dto.collected;
        }
    }
}
