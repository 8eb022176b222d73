/*
 * Flag set of fake-reel modes. Seven names alias Regular (1), three alias FreeSpin (2), and All
 * and EachReelsMode are both 3. The rest are single bits from 1 << 2 to 1 << 22, so they combine:
 * Regular | Sticky = 1 | 131072 = 131073.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    /// <summary>
    /// Because aliases share a value, ToString on 1 may print any of Regular's names, so compare
    /// values rather than names.
    /// </summary>
    [Flags]
    public enum ReelsModeType
    {
        None = 0,
        Regular = 1,
        FreeSpin = 1 << 1,
        Normal = Regular,
        Default = Regular,
        Standard = Regular,
        Common = Regular,
        Main = Regular,
        NORMAL_MODE = Regular,
        Spin = Regular,
        FreeSpinModeOnly = FreeSpin,
        FreeGamesMode = FreeSpin,
        Bonus = FreeSpin,
        All = Regular | FreeSpin,
        EachReelsMode = Regular | FreeSpin,
        Additional = 1 << 2,
        Aft = 1 << 3,
        AntiWinMode = 1 << 4,
        Debug = 1 << 5,
        FractionalWildDisabled = 1 << 6,
        FractionalWildEnabled = 1 << 7,
        InfoAndEngine = 1 << 8,
        MultiEngineFakeReels = 1 << 9,
        MultiEngineSimple = 1 << 10,
        MysteryIcon = 1 << 11,
        OverSize = 1 << 12,
        PrevAndNextRule = 1 << 13,
        RegularSymbolsOnly = 1 << 14,
        ReservedSymbols = 1 << 15,
        SingleOneFromCenter = 1 << 16,
        Sticky = 1 << 17,
        Symmetrical = 1 << 18,
        VerticalReels = 1 << 19,
        View = 1 << 20,
        Virtual = 1 << 21,
        // Machine 477's symbol-icon fake reels mode.
        Symbol = 1 << 22
    }
}
