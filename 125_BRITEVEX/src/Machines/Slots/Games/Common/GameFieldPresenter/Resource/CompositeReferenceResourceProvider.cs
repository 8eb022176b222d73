/*
 * Routes resource lookups to a provider chosen per icon location from a dictionary keyed by
 * location. A location with no entry throws KeyNotFoundException.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource {
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

	using System.Collections.Generic;
	using System.Linq;

	using Monosyne;
	using Monosyne.Scene.V3;

	/// <summary>
	/// Selects appropriate resource based on icon location.
	/// </summary>
	public class CompositeReferenceResourceProvider : IReferenceResourceProvider {
		private readonly IDictionary<IIconLocation, IReferenceResourceProvider> _referenceResourceProviders;

		public CompositeReferenceResourceProvider(IDictionary<IIconLocation, IReferenceResourceProvider> referenceResourceProviders) {
			_referenceResourceProviders = referenceResourceProviders;
		}

		public AbstractNode GetResource(string name, IIconLocation iconLocation) {
			return _referenceResourceProviders[iconLocation].GetResource(name, iconLocation);
		}

		public AbstractNode[] GetAllResources(string name, IIconLocation[] iconLocations = null) {
			// Ignores the given locations and queries every dictionary entry in enumeration order;
			// for example, three entries give a three-element array.
			return _referenceResourceProviders.Select(a => GetResource(name, a.Key)).ToArray();
		}
	}
}
