using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildMultiplierFeature
{
	/// <summary>
	/// Wires the detector, data builder and action source together around one multiplier icon id
	/// and game field.
	/// </summary>
	public class WildMultiplierFeatureSet: FeatureSetBase
	{
		private readonly int _gameFieldIndex;
		private readonly int _wildMultiplierId;

		/// <summary>
		/// The same id is passed to all three parts, so changing it here changes detection, data
		/// and visuals together.
		/// </summary>
		public WildMultiplierFeatureSet(string featureId, int gameFieldIndex, int wildMultiplierId)
		{
			Id = featureId;
			_gameFieldIndex = gameFieldIndex;
			_wildMultiplierId = wildMultiplierId;
		}

		/// <summary>
		/// Machine 430's form, naming no game field or multiplier icon; no caller shows them, so the set watches field 0 for
		/// an icon id no reel holds (-1): it never fires.
		/// </summary>
		public WildMultiplierFeatureSet(string featureId) : this(featureId, 0, -1)
		{
		}

		public override string Id { get; }

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new WildMultiplierFeatureDetector(_wildMultiplierId);
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new WildMultiplierFeatureDataBuilder(_wildMultiplierId);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new WildMultiplierActionSource(_gameFieldIndex, _wildMultiplierId);
		}
	}
}
