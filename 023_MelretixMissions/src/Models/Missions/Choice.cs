/*
 * A choice name and its selected value, taken from ChoiceDto's choice and selectedValue.
 */
namespace Melretix.Missions.Models.Missions
{
    public class Choice
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
