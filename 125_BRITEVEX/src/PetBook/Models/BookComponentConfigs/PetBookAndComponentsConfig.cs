/*
 * Deserializes a book config map. The top-level fields go into a PetBookConfigsDto, and each entry
 * of "BookComponents" becomes a config by looking up its Name among the converter's factories and
 * loading it with FromMap.
 */
namespace BRITEVEX.PetBook.Models.BookComponentConfigs
{
    using System.Collections.Generic;
    using EventBus.Events.Data;
    using BRITEVEX.PetBook.Contracts;

    public class PetBookAndComponentsConfig : IFastDeserializable
	{
		private readonly PetBookConfigsDto _petBookConfigsDto;

		public List<IBookComponentConfig> BookComponents = new List<IBookComponentConfig>();

		public PetBookAndComponentsConfig()
		{
			_petBookConfigsDto = new PetBookConfigsDto();
		}

		public void Deserialize(IDictionary<string, object> data)
		{
			_petBookConfigsDto.Deserialize(data);

			var converter = new PetBookInitConfigConverter();
			var configBuilders = converter.GetConfigBuilders();

			// Must be an array of maps. Calling Deserialize again appends to BookComponents rather
			// than replacing it.
			var components = (IDictionary<string, object>[]) data["BookComponents"];
			for (var i = 0; i < components.Length; i++)
			{
				var componentDto = new PetBookConfigDto();

				var component = components[i];
				componentDto.Deserialize(component);

				var rawName = componentDto.Name;
				// Entries whose name has no factory are dropped without error.
				if (configBuilders.ContainsKey(rawName))
				{
					var config = configBuilders[rawName].Invoke();

					config.FromMap(component);

					BookComponents.Add(config);
				}
			}
		}
	}
}
