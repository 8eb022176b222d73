/*
 * Decorates another icon-location position provider by adding an offset computed for each
 * location. For example, a base position (10, 20) with offset (0, -5) gives (10, 15). Both the
 * wrapped provider and the offset function are called on every request.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using Monosyne;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter {
	public class PositionWithOffsetProvider : IByIconLocationPositionProvider {
		private readonly IByIconLocationPositionProvider _byIconLocationPositionProvider;
		private readonly Func<IIconLocation, Vector2D> _offsetSource;

		public PositionWithOffsetProvider(IByIconLocationPositionProvider byIconLocationPositionProvider,
			Func<IIconLocation,Vector2D> offsetSource) {
			_byIconLocationPositionProvider = byIconLocationPositionProvider;
			_offsetSource = offsetSource;
		}

		public Vector2D GetPosition(IIconLocation iconLocation) {
			return _byIconLocationPositionProvider.GetPosition(iconLocation) + _offsetSource(iconLocation);
		}
	}
}
