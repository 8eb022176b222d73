/*
 * Drives the roar animation in which a lion breaks tiles on three panels, and the setup and
 * premium transition of those tiles. Panel 1 has 10 tiles and panels 0 and 2 have 4 each. Wins
 * reach PlayRoarWin, which goes through a Static → Started → BreakTiles → Static state cycle: wins
 * that arrive while the roar is building up are buffered and broken together, and later ones are
 * broken at once. _openedTilesPositions and _jpPanelRemainingTilesMap hold the opened tiles and
 * the remaining count for each panel. The init, transition and roar methods all read and change
 * these two maps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Monosyne;
using Monosyne.Ext;

using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Data.Model;
using BRITEVEX.SilverLion.Helpers;
using BRITEVEX.SilverLion.View.Game;

namespace BRITEVEX.SilverLion.Presenter
{
	public class SilverLionTapGameRoarPresenter : PresenterBase<ISilverLionTapGameRoarView>
	{
		private const int JpTilesCount = 10;

		private const int SkuTilesCount = 4;

		private const int StartTilesTransitionAnimDelay = 4000;

		private const int BreakTileAnimDelay = 2000;

		private const int LionAnimEndedDelay = 1300;

		private const int TilesSwitchAnimTime = 1330;

		/// <summary>
		/// Exclusive upper bound passed to Random.Next, so sound ids are only 0 or 1.
		/// </summary>
		private const int MaxTileBrokenSoundId = 2;

		private const string FreemiumTileType = "Freemium";

		private const string PremiumTileType = "Premium";

		private readonly bool _withVibration;

		private readonly Monosyne.Game _game;

		private readonly SilverLionTapGameStateHolder _gameStateHolder;

		private int _currentBrokenTileSoundId;

		/// <summary>
		/// Starts as Static (the enum default) and selects how PlayRoarWin handles incoming wins.
		/// </summary>
		private LionRoarState _lionState;

		/// <summary>
		/// For each panel, the order in which tiles switch during the premium transition; its
		/// lengths also set the tile indices that UpdateTilesData scans.
		/// </summary>
		private readonly Dictionary<int, int[]> _jpPanelTilesOpeningSequence = new Dictionary<int, int[]>
		{
			{
				0,
				new[]
				{
					0,
					2,
					1,
					3
				}
			},
			{
				1,
				new[]
				{
					0,
					5,
					1,
					6,
					2,
					7,
					3,
					8,
					4,
					9
				}
			},
			{
				2,
				new[]
				{
					0,
					2,
					1,
					3
				}
			}
		};

		/// <summary>
		/// Unopened tiles left on each panel; when a panel's count reaches zero, BreakTiles plays
		/// that panel's win animation.
		/// </summary>
		private Dictionary<int, int> _jpPanelRemainingTilesMap = new Dictionary<int, int>
		{
			{
				0,
				SkuTilesCount
			},
			{
				1,
				JpTilesCount
			},
			{
				2,
				SkuTilesCount
			}
		};

		/// <summary>
		/// Wins collected while the lion is in the Started state, broken together once the roar
		/// delay ends.
		/// </summary>
		private readonly List<SilverLionRoarWinData> _tilesRoarBuffer = new List<SilverLionRoarWinData>();

		private readonly Dictionary<int, List<int>> _openedTilesPositions = new Dictionary<int, List<int>>
		{
			{
				0,
				new List<int>()
			},
			{
				1,
				new List<int>()
			},
			{
				2,
				new List<int>()
			}
		};

		public SilverLionTapGameRoarPresenter(
			PresenterParameters parameters,
			bool withVibration,
			Monosyne.Game game,
			SilverLionTapGameStateHolder gameStateHolder)
			: base(parameters)
		{
			_withVibration = withVibration;
			_game = game;
			_gameStateHolder = gameStateHolder;
		}

		/// <summary>
		/// Tiles are typed before the opened ones are recorded, so every tile not already in
		/// _openedTilesPositions is set to Freemium, including those listed in openedTiles.
		/// </summary>
		public void InitFreemiumRoundTiles(Dictionary<int, int[]> openedTiles, double jackpotValue)
		{
			View.InitStartRoundValue(jackpotValue);

			InitializeTiles(FreemiumTileType);

			UpdateTilesData(openedTiles);
		}

		/// <summary>
		/// Records opened tiles first, so only tiles that are still closed get the Freemium type.
		/// </summary>
		public void InitFreemiumTransitionRestoring(Dictionary<int, int[]> openedTiles, double jackpotValue)
		{
			View.InitStartRoundValue(jackpotValue);

			UpdateTilesData(openedTiles);

			InitializeTiles(FreemiumTileType);
		}

		public async Task PlayPromoRoarOnStart()
		{
			// Null makes PlayPromoRoar replay every tile already in _openedTilesPositions.
			await PlayPromoRoar(null);
		}

		public async Task PlayPromoRoarOnTransition(Dictionary<int, int[]> promoTiles)
		{
			// Copies each panel's array into a list and leaves out panels whose value is null.
			Dictionary<int, List<int>> buffer = new Dictionary<int, List<int>>();

			foreach (var pair in promoTiles)
			{
				if (pair.Value != null)
				{
					buffer.Add(pair.Key, pair.Value.ToList());
				}
			}

			await PlayPromoRoar(buffer);
		}

		private async Task PlayPromoRoar(Dictionary<int, List<int>> transitionPromoTiles)
		{
			var promoTiles = transitionPromoTiles ?? _openedTilesPositions;

			List<SilverLionRoarWinData> rewards = new List<SilverLionRoarWinData>();

			foreach (var pair in promoTiles)
			{
				List<int> emptyTiles;
				if (!promoTiles.TryGetValue(pair.Key, out emptyTiles))
				{
					continue;
				}

				// One win entry per tile index, tagged with its panel key.
				rewards.AddRange(emptyTiles.Select(tileData => new SilverLionRoarWinData(pair.Key, tileData)));
			}

			// PlayRoarWin returns without waiting; the combined delay covers the roar build-up and
			// the end of the lion animation.
			PlayRoarWin(rewards.ToArray());

			await GameTimer.Wait(BreakTileAnimDelay + LionAnimEndedDelay, View.FramePulse);
		}

		public async Task TriggerPromoMessage()
		{
			// Counted before the wait, so tiles broken during the wait are not included.
			int openedCount = _openedTilesPositions.Sum(x => x.Value.Count);

			await GameTimer.Wait(BreakTileAnimDelay + LionAnimEndedDelay, View.FramePulse);

			// The game state can change during the wait; the message is shown only if it is still
			// HitToStart.
			if (_gameStateHolder.CurrentState != SilverLionTapGameState.HitToStart)
			{
				return;
			}

			View.ShowTilesPromoMessage(openedCount);
		}

		public void InitPremiumRoundTiles(Dictionary<int, int[]> openedTiles, double jackpotValue)
		{
			View.InitStartRoundValue(jackpotValue);

			UpdateTilesData(openedTiles);

			InitializeTiles(PremiumTileType);
		}

		public async Task InitTransitionToPremiumRoundTiles(PremiumRoundInfoModel premiumRoundInfoModel, bool isRestoring)
		{
			Dictionary<int, int[]> openedTiles;
			int closedTilesCount;
			if (isRestoring)
			{
				closedTilesCount = CalculateClosedTiles(premiumRoundInfoModel.FinalTiles);
				openedTiles = premiumRoundInfoModel.FinalTiles;
			}
			else
			{
				closedTilesCount = CalculateClosedTiles(premiumRoundInfoModel.BeforePromoTiles);
				openedTiles = premiumRoundInfoModel.BeforePromoTiles;
			}

			// When every tile is already open, returns here, which also prevents the division by
			// zero below.
			if (closedTilesCount == 0)
			{
				return;
			}

			// Integer split of the total switch time, e.g. with no tiles opened 4+10+4 = 18 closed
			// tiles give 1330/18 = 73 per tile.
			int tileSwitchTime = TilesSwitchAnimTime / closedTilesCount;

			await GameTimer.Wait(StartTilesTransitionAnimDelay, View.FramePulse);

			View.UpdatePremiumRoundValue(premiumRoundInfoModel.TotalJackpotWinValue);

			foreach (var jpPanelTilesOpeningSequence in _jpPanelTilesOpeningSequence)
			{
				int[] tilesQueue = jpPanelTilesOpeningSequence.Value;

				for (int i = 0; i < tilesQueue.Length; i++)
				{
					int tile = tilesQueue[i];

					// Only tiles missing from the opened set are switched to Premium, each
					// followed by the per-tile pause.
					if (openedTiles[jpPanelTilesOpeningSequence.Key].All(x => x != tile))
					{
						View.SetTileType(jpPanelTilesOpeningSequence.Key, tile, PremiumTileType);

						await GameTimer.Wait(tileSwitchTime, View.FramePulse);
					}
				}
			}

			UpdateTilesData(premiumRoundInfoModel.FinalTiles);
		}

		/// <summary>
		/// Resets the remaining counts to full panels, replaces each panel's opened list, and
		/// returns the total number of closed tiles. It reads keys 0 to Count-1, so initTiles needs
		/// sequential keys. Example: 3 tiles opened on panel 1 leave 10-3 = 7 closed there.
		/// </summary>
		private int CalculateClosedTiles(Dictionary<int, int[]> initTiles)
		{
			int closedTilesCount = 0;

			_jpPanelRemainingTilesMap = new Dictionary<int, int>
			{
				{
					0,
					SkuTilesCount
				},
				{
					1,
					JpTilesCount
				},
				{
					2,
					SkuTilesCount
				}
			};

			for (int i = 0; i < initTiles.Count; i++)
			{
				_openedTilesPositions[i] = initTiles[i].ToList();

				closedTilesCount += _jpPanelRemainingTilesMap[i] - initTiles[i].Length;

				_jpPanelRemainingTilesMap[i] -= initTiles[i].Length;
			}

			return closedTilesCount;
		}

		/// <summary>
		/// Null or empty input is ignored. Static starts a new roar, Started adds the wins to the
		/// buffer, and BreakTiles breaks them at once with a sound.
		/// </summary>
		public void PlayRoarWin(SilverLionRoarWinData[] roarWinData)
		{
			if (roarWinData.IsNullOrEmpty())
			{
				return;
			}

			switch (_lionState)
			{
				case LionRoarState.Static:
					PrepareRoarAction(roarWinData);
					break;
				case LionRoarState.Started:
					AccumulateTiles(roarWinData);
					break;
				case LionRoarState.BreakTiles:
					BreakTiles(roarWinData);
					PlayTilesBreakSound();
					break;
			}
		}

		/// <summary>
		/// Runs without being awaited, so PlayRoarWin returns while the roar is still playing.
		/// </summary>
		private async Task PrepareRoarAction(SilverLionRoarWinData[] roarWins)
		{
			_lionState = LionRoarState.Started;

			_tilesRoarBuffer.Clear();

			AccumulateTiles(roarWins);

			View.PlayRoarAnimation();

			// Wins that arrive during this wait are added to _tilesRoarBuffer because the state is
			// Started.
			await GameTimer.Wait(BreakTileAnimDelay, View.FramePulse);

			_lionState = LionRoarState.BreakTiles;

			BreakTiles(_tilesRoarBuffer);

			PlayTilesBreakSound();

			Vibrate();

			// Not awaited; the lion returns to Static after LionAnimEndedDelay, and until then new
			// wins are broken immediately.
			WaitLionAnimEnd();
		}

		private void AccumulateTiles(SilverLionRoarWinData[] roarWins)
		{
			_tilesRoarBuffer.AddRange(roarWins);
		}

		private void BreakTiles(IReadOnlyList<SilverLionRoarWinData> reward)
		{
			foreach (SilverLionRoarWinData tileWinData in reward)
			{
				// A repeated tile is neither added nor counted again, but its win animation still
				// plays.
				if (!_openedTilesPositions[tileWinData.SphereId].Contains(tileWinData.WinTile))
				{
					_openedTilesPositions[tileWinData.SphereId].Add(tileWinData.WinTile);
					_jpPanelRemainingTilesMap[tileWinData.SphereId]--;
				}

				View.PlayTileWinAnim(tileWinData);

				// A finished panel 1 plays the central item animation; a finished panel 0 or 2
				// plays the SKU animation with the panel id as a string.
				if (_jpPanelRemainingTilesMap[tileWinData.SphereId] == 0 && tileWinData.SphereId == 1)
				{
					View.PlayCentralItemWinAnimation();
				}
				else if (_jpPanelRemainingTilesMap[tileWinData.SphereId] == 0)
				{
					View.PlaySkuWinAnim(tileWinData.SphereId.ToString());
				}
			}
		}

		private void PlayTilesBreakSound()
		{
			_currentBrokenTileSoundId = GenerateBrokenTileSoundId();
			View.PlayTileBrokenSound(_currentBrokenTileSoundId);
		}

		private void UpdateTilesData(Dictionary<int, int[]> openedTiles)
		{
			// Scans tile indices from 0 to the panel size minus 1 and needs openedTiles to have
			// keys 0, 1 and 2.
			foreach (var pair in _jpPanelTilesOpeningSequence)
			{
				for (int tile = 0; tile < pair.Value.Length; tile++)
				{
					if (openedTiles[pair.Key].Contains(tile))
					{
						_openedTilesPositions[pair.Key].Add(tile);
						_jpPanelRemainingTilesMap[pair.Key]--;
					}
				}
			}
		}

		private void InitializeTiles(string type)
		{
			foreach (var jpPanelInitBuffer in _jpPanelTilesOpeningSequence)
			{
				foreach (int i in jpPanelInitBuffer.Value)
				{
					if (!_openedTilesPositions[jpPanelInitBuffer.Key].Contains(i))
					{
						View.SetTileType(jpPanelInitBuffer.Key, i, type);
					}
				}
			}
		}

		private async Task WaitLionAnimEnd()
		{
			await GameTimer.Wait(LionAnimEndedDelay, View.FramePulse);
			_lionState = LionRoarState.Static;
		}

		/// <summary>
		/// Rerolls until the id differs from the previous one, so sounds alternate: starting from
		/// the default 0, the calls give 1, 0, 1, …
		/// </summary>
		private int GenerateBrokenTileSoundId()
		{
			int soundId;
			do
			{
				soundId = _game.Random.Next(MaxTileBrokenSoundId);
			}
			while (soundId == _currentBrokenTileSoundId);

			return soundId;
		}

		private void Vibrate()
		{
			if (_withVibration)
			{
				_game.Platform.VibrationDevice.Vibrate(Monosyne.Device.VibrateType.Light);
			}
		}
	}
}
