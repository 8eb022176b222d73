/*
 * Map UI data: resource ids mapped to object paths, string-keyed art numbers, the location list,
 * string-keyed ticket names and a total-bet flag.
 */
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using System.Collections.Generic;

namespace BRITEVEX.MyDearPuppyMap.UI.Configuration
{
	public interface IMapUIConfiguration
	{
		Dictionary<string, ObjectPath> ResourceIdMapping { get; }
		Dictionary<string, int> LocationArtNumbers { get; }
		List<string> Locations { get; }
		Dictionary<string, string> TicketsNameOfLocations { get; }
		bool UseTotalBet { get; }
	}
}
