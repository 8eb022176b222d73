/*
 * Builds the reel sets the icon enumerator spins with: regular, general free-spin and gift
 * free-spin sets. Each set comes from the game configuration and falls back to other reels when
 * the configured set yields null. The regular and free-spin sets fall back to the start-game
 * response, and the gift set falls back to the regular set. While the component runs, slot-state
 * events swap the enumerator's active set as free spins start and stop. The handlers are attached
 * in OnStart and detached in OnStop.
 */
using Monosyne.Content;
using Monosyne.Scene.V3.Audition;
using Monosyne.Scene.V3.Visual.Batching;
using Monosyne.Scene.V3.Visual.Sprites;
using Monosyne.Tools;
using Nito.AsyncEx;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Ui;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Presentation;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Utils;
using BRITEVEX.Machines.Networking.Model;
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Networking;
namespace BRITEVEX.Machines.Slots.Components
{
	#region Component types
	#region Reload

	public class GameConfigIconEnumeratorComponent : IconEnumeratorComponent
	{
		#region Attributes

		/// <summary>
		/// This set is active during ordinary play, is restored when free spins stop, and is what
		/// GetSpinedReels returns.
		/// </summary>
		private List<List<int>> _regularSpinReels;
		private List<List<int>> _freeSpinReels;
		/// <summary>
		/// Because this set falls back to the regular set, it is null only when the regular set is
		/// null too.
		/// </summary>
		private List<List<int>> _giftSpinReels;

		public List<List<int>> RegularSpinReels => _regularSpinReels;
		public List<List<int>> FreeSpinReels => _freeSpinReels;

		#endregion

		protected override void OnInitialize()
		{
			_regularSpinReels = CollectRegularSpinReels();
			_freeSpinReels = CollectFreeSpinReels();
			// This call must come after the regular collection, because its fallback reads
			// _regularSpinReels; all three sets are filled before base initialization runs.
			_giftSpinReels = CollectGiftSpinReels();

			base.OnInitialize();
		}

		protected override void OnStart()
		{
			base.OnStart();

			var s = GameEnvironment.SlotState;

			// With neither special set there is nothing to swap, so no handlers are attached;
			// OnStop repeats this test so it detaches exactly what was attached.
			if (_freeSpinReels == null && _giftSpinReels == null) return;

			s.StopFreeSpins += OnStopFreeSpins;

			// general free spins reels
			if (_freeSpinReels != null) s.StartGeneralFreeSpins += OnStartFreeSpins;

			// gift free spin reels
			if (_giftSpinReels != null) s.StartGiftFreeSpins += OnStartGiftSpins;
		}

		protected override void OnStop()
		{
			base.OnStop();

			if (_freeSpinReels == null && _giftSpinReels == null) return;

			var s = GameEnvironment.SlotState;

			s.StopFreeSpins -= OnStopFreeSpins;

			// general free spins reels
			if (_freeSpinReels != null) s.StartGeneralFreeSpins -= OnStartFreeSpins;

			// gift free spin reels
			if (_giftSpinReels != null) s.StartGiftFreeSpins -= OnStartGiftSpins;
		}

		#region Callbacks

		protected virtual void OnStartFreeSpins(SpinResponseEx response)
		{
			GameEnvironment.IconEnumerator.SetSpinedReels(_freeSpinReels);
		}

		protected virtual void OnStartGiftSpins(SpinResponseEx response)
		{
			GameEnvironment.IconEnumerator.SetSpinedReels(_giftSpinReels);
		}

		protected virtual void OnStopFreeSpins(SpinResponseEx response)
		{
			// Every stop of free spins, whether general or gift, restores the regular set.
			GameEnvironment.IconEnumerator.SetSpinedReels(_regularSpinReels);
		}

		#endregion

		protected override List<List<int>> GetInitialReels() => ReelsProbe.ToReelLine(StartGameResponse.InitialReels, Params.SlotColumns);

		protected override List<List<int>> GetSpinedReels() => _regularSpinReels;

		#region Reel collection

		/// <summary>
		/// Configured reels take priority; when PrepareReels yields null, the start-game response's
		/// reels are reshaped using the column count.
		/// </summary>
		protected virtual List<List<int>> CollectRegularSpinReels() => PrepareReels(GameEnvironment.GameConfig.StaticConfig.SpinedReels) ?? ReelsProbe.ToReelLine(StartGameResponse.SpinedReels, Params.SlotColumns);

		protected virtual List<List<int>> CollectFreeSpinReels() => PrepareReels(GameEnvironment.GameConfig.FreeSpinConfig.SpinedReels) ?? ReelsProbe.ToReelLine(StartGameResponse.FreeSpinsReels, Params.SlotColumns);

		protected virtual List<List<int>> CollectGiftSpinReels() => PrepareReels(GameEnvironment.GameConfig.GiftSpinConfig.SpinedReels) ?? _regularSpinReels;

		/// <summary>
		/// This passes the game's random source, and applyShift is forwarded unchanged.
		/// </summary>
		protected virtual List<List<int>> PrepareReels(int[][] reels, bool applyShift = true) => ReelsProbe.PrepareSpinedReels(Params, reels, ((Monosyne.Components.GameComponent)(GameEnvironment.RootScene)).Game.Random, applyShift);

		#endregion
	}
	#endregion
	#endregion

}
