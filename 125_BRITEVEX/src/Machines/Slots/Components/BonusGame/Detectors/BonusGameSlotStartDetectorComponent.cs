/*
 * At initialization, raises one BonusGameDetected per configured bonus game type when the slot
 * starts in an allowed state. Types come from SetBonusGameTypes or the bonusGameTypes config key,
 * and each gets the game's prefix value appended. The allowed states are a flags value that
 * defaults to regular, free-spins, respin and bonus starts, and the slotStartType key can narrow
 * it to one. Detection runs only inside OnInitialize, so types, start mode and event handlers must
 * be in place before it.
 */
using System;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.BonusGame.Utils;

using ArtEngine.Core;

using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors
{
	[Obsolete("Class is deprecated, please use RemoteBonusGameDetectorComponent instead.")]
	public class BonusGameSlotStartDetectorComponent : SlotComponentBase, IBonusGameDetector
	{
		/// <summary>
		/// Passed unchanged into every BonusGameData this component raises.
		/// </summary>
		public BonusLaunchModes LaunchMode;

		private string[] _bonusGameTypes;
		private readonly IGamesRepository _gameRepository;
		/// <summary>
		/// Flags of the start states in which detection fires.
		/// </summary>
		private SlotStartDetectorType _slotStartDetectorType;

		public event Action<BonusGameData> BonusGameDetected = a => { };

		public BonusGameSlotStartDetectorComponent(IGamesProvider gameProvider)
		{
			_gameRepository = gameProvider.GamesRepository;
			_slotStartDetectorType = SlotStartDetectorType.Regular | SlotStartDetectorType.FreeSpins |
			                         SlotStartDetectorType.Respin | SlotStartDetectorType.Bonus;
		}

		public void SetSlotStartType(SlotStartDetectorType slotStartDetectorType)
		{
			_slotStartDetectorType = slotStartDetectorType;
		}

		/// <summary>
		/// Stores the array itself, so the prefix step later modifies the caller's array when one
		/// was passed directly.
		/// </summary>
		public void SetBonusGameTypes(params string[] bonusGameTypes)
		{
			_bonusGameTypes = bonusGameTypes;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// With no types set, nothing is detected.
			if (_bonusGameTypes != null)
			{
				var prefix = BonusGameSlotUtil.GetPrefix(_gameRepository.GetById(GameId));
				if (!string.IsNullOrEmpty(prefix))
				{
					for (var index = 0; index < _bonusGameTypes.Length; ++index)
					{
						// The value is appended to the end of the name: type wheel and value _x
						// give wheel_x.
						_bonusGameTypes[index] += prefix;
					}
				}

				if (ShouldDetect())
				{
					foreach (var type in _bonusGameTypes)
					{
						BonusGameDetected.Invoke(new BonusGameData(string.Empty, 0, type, LaunchMode));
					}
				}
			}
		}

		private bool ShouldDetect()
		{
			// Each start state counts only if its flag is set.
			var isFreeSpinType = StartGameResponse.Spin.NextSpinWillBeFreeSpin &&
			                     _slotStartDetectorType.HasFlag(SlotStartDetectorType.FreeSpins);
			// A respin start never counts as regular: with only the Regular flag, a start whose
			// next spin is a respin raises nothing.
			var isRegularType = StartGameResponse.Spin.NextSpinWillBeRegular && !StartGameResponse.Respin.NextSpinWillBeRespin &&
			                    _slotStartDetectorType.HasFlag(SlotStartDetectorType.Regular);
			var isRespinType = StartGameResponse.Respin.NextSpinWillBeRespin &&
			                   _slotStartDetectorType.HasFlag(SlotStartDetectorType.Respin);
			var isBonusType = StartGameResponse.IsBonus &&
			                  _slotStartDetectorType.HasFlag(SlotStartDetectorType.Bonus);

			return isFreeSpinType || isRegularType || isRespinType || isBonusType;
		}

		public override void InitData(System.Collections.Generic.Dictionary<string, object> data)
		{
			if (data.ContainsKey("bonusGameTypes"))
			{
				SetBonusGameTypes(ArtEngine.Core.ArtEngine.SlotEngineExt.GetStringArr(data["bonusGameTypes"]));
			}

			if (data.ContainsKey("slotStartType"))
			{
				var slotStartType = Convert.ToString(data["slotStartType"]);
				// An unknown value leaves the current flags unchanged; a known one replaces them
				// with that single flag.
				switch (slotStartType)
				{
					case "regular":
						SetSlotStartType(SlotStartDetectorType.Regular);
						break;
					case "freeSpins":
						SetSlotStartType(SlotStartDetectorType.FreeSpins);
						break;
					case "respin":
						SetSlotStartType(SlotStartDetectorType.Respin);
						break;
					case "bonus":
						SetSlotStartType(SlotStartDetectorType.Bonus);
						break;
				}
			}
		}
	}
}
