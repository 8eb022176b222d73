/*
 * Reads the BookComponents list. The payload must hold an array of dictionaries, and each one
 * becomes a PetBookConfigDto at the same index. An empty array therefore gives an empty
 * BookComponents.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class PetBookConfigsDto : IFastDeserializable
    {
        public PetBookConfigDto[] BookComponents;

        public void Deserialize(IDictionary<string, object> data)
        {
            var bookComponentsDeserialized = (IDictionary<string, object>[]) data["BookComponents"];

            BookComponents = new PetBookConfigDto[bookComponentsDeserialized.Length];

            for (int i = 0; i < bookComponentsDeserialized.Length; i++)
            {
                var dto = new PetBookConfigDto();
                dto.Deserialize(bookComponentsDeserialized[i]);

                BookComponents[i] = dto;
            }
        }
    }
}
