/*
 * Supplies reel sounds from arrays given at construction and rotates through the start-spin
 * sounds. GetStartSpinSound asks GetSoundPlayingIndex which start-spin sound is playing. While one
 * plays, it follows that sound. When none plays, it advances once to the next sound, so repeated
 * idle calls return the same sound until a play is seen.
 */
using Monosyne.AudioPlayers;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
	internal class AlternatingReelSoundModel : IReelSoundModel
	{
		private readonly SoundPlayerNode[] _stopReels;
		private readonly SoundPlayerNode[] _startSpinSounds;
		private readonly SoundPlayerNode _win;
		private readonly SoundPlayerNode[] _anticipators;
		private readonly SoundPlayerNode _speedUp;
		private readonly Dictionary<string, SoundPlayerNode> _customSounds;

		private int _currentStartSpinSoundIndex;
		private bool _wasIndexIncremented;
		private bool _soundStarted;

		/// <summary>
		/// Wraps the index so a value past the last slot becomes 0 and a value below 0 becomes the
		/// last slot; with 3 sounds, 3 becomes 0 and -1 becomes 2.
		/// </summary>
		private int CurrentStartSpinSoundIndex
		{
			get { return _currentStartSpinSoundIndex; }
			set
			{
				_currentStartSpinSoundIndex = value;
				if (_currentStartSpinSoundIndex > _startSpinSounds.Length - 1)
				{
					_currentStartSpinSoundIndex = 0;
				}
				if (_currentStartSpinSoundIndex < 0)
				{
					_currentStartSpinSoundIndex = _startSpinSounds.Length - 1;
				}
			}
		}

		public AlternatingReelSoundModel(
			SoundPlayerNode[] stopReels,
			SoundPlayerNode[] startSpin,
			SoundPlayerNode win,
			SoundPlayerNode[] anticipators,
			SoundPlayerNode speedUp,
			Dictionary<string, SoundPlayerNode> customSounds)
		{
			_stopReels = stopReels;
			_startSpinSounds = startSpin;
			_win = win;
			_anticipators = anticipators;
			_speedUp = speedUp;
			_customSounds = customSounds;

			// -1 wraps to the last slot, so the first advance lands on slot 0.
			CurrentStartSpinSoundIndex = -1;
			_wasIndexIncremented = false;
			_soundStarted = false;
		}

		public SoundPlayerNode[] GetStopReelSounds()
		{
			return _stopReels;
		}

		public SoundPlayerNode GetStopReelSound(int reel)
		{
			if (_stopReels == null || _stopReels.Length == 0 || reel >= _stopReels.Length)
			{
				return null;
			}
			return _stopReels[reel];
		}

		/// <summary>
		/// Returns the index of the first sound whose player reports Playing, or -1 if none is
		/// playing. The first sighting of a play clears _wasIndexIncremented, which re-arms the
		/// next advance; finding none clears _soundStarted.
		/// </summary>
		private int GetSoundPlayingIndex(SoundPlayerNode[] soundsList)
		{
			foreach (var sound in
				soundsList.Where(sound => sound.Player.State == PlayerState.Playing))
			{
				if (!_soundStarted)
				{
					_soundStarted = true;
					_wasIndexIncremented = false;
				}
				return soundsList.IndexOf(sound);
			}
			_soundStarted = false;
			return -1;
		}

		public SoundPlayerNode GetCustomSound(string soundName)
		{
			return _customSounds[soundName];
		}

		public SoundPlayerNode GetStartSpinSound()
		{
			if (_startSpinSounds.Length == 0)
			{
				return null;
			}

			var currentPlaying = GetSoundPlayingIndex(_startSpinSounds);

			// Example with 2 sounds: the first idle call moves the index from 1 to 0, and later
			// idle calls keep 0. Once sound 0 has been seen playing during a call, the next idle
			// call moves to 1.
			if (currentPlaying < 0 && !_wasIndexIncremented)
			{
				CurrentStartSpinSoundIndex++;
				_soundStarted = false;
				_wasIndexIncremented = true;
			}
			else if (currentPlaying >= 0)
			{
				CurrentStartSpinSoundIndex = currentPlaying;
			}

			return _startSpinSounds[CurrentStartSpinSoundIndex];
		}

		public SoundPlayerNode[] GetAllStartSpinSounds()
		{
			return _startSpinSounds;
		}

		public SoundPlayerNode GetWinSound()
		{
			return _win;
		}

		public SoundPlayerNode GetAnticipatorSound(int reel, int anticipator)
		{
			// A reel index past the end of the array gives null.
			if (reel >= _anticipators.Length)
			{
				return null;
			}
			return _anticipators[reel];
		}

		public SoundPlayerNode GetReelAccelerationSound()
		{
			return _speedUp;
		}
	}
}
