/*
 * A named choice and its selected value; DtoMapper renames these to Name and Value.
 */
namespace Melretix.Missions.Dtos.Missions
{
    public class ChoiceDto
    {
        public string choice;
        public string selectedValue;
    }
}
