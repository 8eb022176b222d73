namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
	using System;

	using Monosyne.Actions.Interval;

	using BRITEVEX.Machines.Slots.Components.Promotions;
	using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
	using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;

	/// <summary>
	/// The oriental secrets sticky wilds promotion component.
	/// </summary>
	internal class OrientalSecretsStickyWildsPromotionComponent : StickyWildsPromotionComponent
	{
		/// <summary>
		/// The oriental secrets regular wild index.
		/// </summary>
		private const int OrientalSecretsRegularWildIndex = 2;

		/// <summary>
		/// The oriental secrets promo wild asset index.
		/// </summary>
		public int OrientalSecretsPromoWildAssetIndex = 15;

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="OrientalSecretsStickyWildsPromotionComponent"/> class.
		/// </summary>
		/// <param name="repositoryComponent">
		/// The repository component.
		/// </param>
		public OrientalSecretsStickyWildsPromotionComponent(PromotionsRepositoryComponent repositoryComponent)
			: base(repositoryComponent)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// The on initialize.
		/// </summary>
		protected override void OnInitialize()
		{
			var iconModel = GameEnvironment.IconModel;

			// The regular wild is swapped for the promo asset only when promo is on and the asset
			// exists in both the static and the animated mappings; otherwise the normal wild
			// stays, so icons never point at a missing asset.
			if (PromoInfo.PromoEnabled)
				if (iconModel.StaticIconsMapping.ContainsKey(this.OrientalSecretsPromoWildAssetIndex)
					&& iconModel.AnimatedIconsMapping.ContainsKey(this.OrientalSecretsPromoWildAssetIndex))
				{
					iconModel.StaticIconsMapping[OrientalSecretsRegularWildIndex] = this.OrientalSecretsPromoWildAssetIndex;
					iconModel.AnimatedIconsMapping[OrientalSecretsRegularWildIndex] = this.OrientalSecretsPromoWildAssetIndex;
				}

			// The mapping is changed before base initialization so anything the base sets up reads
			// the swapped icons.
			base.OnInitialize();
		}

		/// <summary>
		/// The get stick actions.
		/// </summary>
		/// <param name="stickyIconsAnimator">
		/// The sticky icons animator.
		/// </param>
		/// <param name="position">
		/// The position.
		/// </param>
		/// <param name="promoWildIconId">
		/// The promo wild icon id.
		/// </param>
		/// <returns>
		/// The <see cref="AbstractIntervalAction"/>.
		/// </returns>
		protected override AbstractIntervalAction GetStickActions(
			StickyIconsAnimator stickyIconsAnimator,
			Tuple<int, int> position,
			int promoWildIconId)
		{
			// The passed icon id is ignored; sticky wilds always use this game's promo asset.
			return base.GetStickActions(stickyIconsAnimator, position, this.OrientalSecretsPromoWildAssetIndex);
		}

		/// <summary>
		/// The init game on entered.
		/// </summary>
		/// <param name="current">
		/// The current.
		/// </param>
		/// <param name="previous">
		/// The previous.
		/// </param>
		protected override void InitGameOnEntered(Networking.Model.SpinResponseEx current, Networking.Model.SpinResponseEx previous)
		{
			// Restored wilds use the same promo asset as newly stuck ones, so a restored session
			// matches a live one.
			this.RestoreWilds(current, this.OrientalSecretsPromoWildAssetIndex);
		}

		#endregion
	}
}
