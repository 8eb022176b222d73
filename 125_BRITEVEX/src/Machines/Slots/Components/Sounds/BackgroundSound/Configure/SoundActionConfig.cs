/*
 * Pairs a sound action type with its timing data and builds the default table that maps every
 * SoundActionKey to one such pair. The orchestrator looks a key up here. SpinAction acts only on
 * Play entries and uses PlaySoundData. StopAction acts on Pause, Stop and ChangeVolume entries,
 * using Duration for the first two and ChangeVolumeData for the last. Missing keys, and types that
 * the called method does not handle, leave the sound as it is.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure
{
    /// <summary>
    /// Both fields are public and writable, so changing an entry in a table changes every later
    /// lookup of that key.
    /// </summary>
    public class SoundActionConfig
    {
        /// <summary>
        /// For a stop key, Empty, like Play, matches no case in StopAction and does nothing. For a
        /// spin key, any type but Play still switches the player in SpinAction but plays nothing.
        /// </summary>
        public SoundActionType SoundActionType;
        /// <summary>
        /// Carries all three kinds of data, though only the part that matches the type is read.
        /// </summary>
        public SoundActionData SoundActionData;

        public SoundActionConfig(SoundActionType soundActionType, SoundActionData soundActionData)
        {
            SoundActionType = soundActionType;
            SoundActionData = soundActionData;
        }

        /// <summary>
        /// Returns a new dictionary on each call, so a caller can change it without affecting other
        /// tables. Every entry uses the same data: a 3000 ms duration, a looping 500 ms fade-in
        /// that resumes instead of restarting, and a 0.5 volume with no fade. The one exception is
        /// StopActionOnEvent, whose duration is 1000 ms. Only the types differ: spin keys Play,
        /// special win keys Pause, win keys ChangeVolume except WinActionOnRegularSpin, which
        /// pauses, StopActionOnRegularSpin, StopActionOnEvent and EndActionOnFreeSpin Pause, and
        /// the other stop keys Empty.
        /// </summary>
        public static Dictionary<string, SoundActionConfig> CreateDefaultConfig()
        {
            // Traced through the orchestrator, StopActionOnRegularSpin fades a playing sound to 0
            // over 3000 ms and then pauses it, and StopActionOnEvent does the same in 1000 ms. A
            // ChangeVolume entry sets the volume to 0.5 at once, because its duration is 0. The
            // collection initializer throws ArgumentException on a repeated key, so each key must
            // appear only once.
            return new Dictionary<string, SoundActionConfig>()
            {
                {
                    SoundActionKey.SpinActionOnFreeSpin, new SoundActionConfig(SoundActionType.Play
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpinActionOnAutospinFreeSpin, new SoundActionConfig(SoundActionType.Play
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpinActionOnAutospinRegularSpin, new SoundActionConfig(SoundActionType.Play
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpinActionOnRegularSpin, new SoundActionConfig(SoundActionType.Play
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },

                {
                    SoundActionKey.SpecialWinActionOnFreeSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpecialWinActionOnAutospinFreeSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpecialWinActionOnAutospinRegularSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpecialWinActionOnRegularSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.SpecialWinActionOnReSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },

                {
                    SoundActionKey.WinActionOnFreeSpin, new SoundActionConfig(SoundActionType.ChangeVolume
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.WinActionOnAutospinFreeSpin, new SoundActionConfig(SoundActionType.ChangeVolume
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.WinActionOnAutospinRegularSpin, new SoundActionConfig(SoundActionType.ChangeVolume
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.WinActionOnRegularSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },

                {
                    SoundActionKey.StopActionOnRegularSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.StopActionOnAutospinRegularSpin, new SoundActionConfig(SoundActionType.Empty
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.StopActionOnAutospinFreeSpin, new SoundActionConfig(SoundActionType.Empty
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.StopActionOnFreeSpin, new SoundActionConfig(SoundActionType.Empty
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },

                {
                    SoundActionKey.StopActionOnEvent, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(1000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },
                {
                    SoundActionKey.EndActionOnFreeSpin, new SoundActionConfig(SoundActionType.Pause
                        , new SoundActionData(3000, new PlaySoundData(true, 500, false),
                            new ChangeVolumeData(0, 0.5f)))
                },

            };
        }
    }
}
