namespace BRITEVEX.Machines.Slots.Games.Game012.Slot
{
	using SF.Common.View;

	using BRITEVEX.AutofacExtensions.Controllers;
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Components.Promotions;
	using BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter;
	using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;

	/// <summary>
	/// The oriental secrets promo start freespins popup component.
	/// </summary>
	internal class OrientalSecretsPromoStartFreespinsPopupComponent
		: DefaultPromotionStartFreespinsPopupComponent<StickyWildsPromotionRepository>
	{
		/// <summary>
		/// The is keep base popup.
		/// </summary>
		public bool IsKeepBasePopup;

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="OrientalSecretsPromoStartFreespinsPopupComponent"/> class.
		/// </summary>
		/// <param name="loadingOverlayFactory">
		/// The loading overlay factory.
		/// </param>
		/// <param name="repositoryComponent">
		/// The repository component.
		/// </param>
		public OrientalSecretsPromoStartFreespinsPopupComponent(IOverlayFactory loadingOverlayFactory, PromotionsRepositoryComponent repositoryComponent)
			: base(loadingOverlayFactory, repositoryComponent)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// The on start free spins.
		/// </summary>
		/// <param name="current">
		/// The current.
		/// </param>
		/// <param name="previous">
		/// The previous.
		/// </param>
		protected override async void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
		{
			// Promo conditions win over the keep-base-popup flag; the promo popup is shown instead
			// of the base one, never alongside it.
			if (this.IsPromoStartFreespinsConditions(current, previous))
			{
				try
				{
					// The popup is awaited, so the state machine resumes only after it closes or
					// after a missing-resource error is logged.
					await this.CreateAndShowPopup(this._loadingOverlayFactory, () => MachinesUIFactory.CreateAndInitialize<Machines.UI.Popups.PartitionedStartFreespinsPopup>(DefaultPromoStartFsPopupPath)
						.WithFreespinCount(this.CalculateFreeSpinsQuantity(current, previous))
						.IsAdditional(false)
						.WithBgSound());
				}
				catch (ContentSystem.ContentException ex)
				{
					PromoPopupUtils.LogPromoPopupResourcesMissing(ex);
				}
			}
			else
			{
				// Only non-additional free spins go to the base popup, which then takes over
				// resuming the state machine; returning here keeps Resume from being called twice.
				if (IsKeepBasePopup && !this.IsAdditionalFreespins(current, previous))
				{
					base.OnStartFreespins(current, previous);
					return;
				}
			}

			// Reached after the promo popup and in every case the base popup does not handle, so
			// the state machine is never left paused.
			StateMachine.Resume();
		}

		#endregion
	}
}
