namespace BRITEVEX.Widgets.API
{
    /// <summary>The kinds of widget in a machine's widgets panel, by the ids the widgets service gives them.</summary>
    public enum WidgetType
    {
        Trophies,
        QuickBuyOffer,
        Snakes,
        /// <summary>The hero puzzle game's lobby widgets (094's HeroWidgetController and skins), by their looks.</summary>
        ShinySlotoCity,
        ShinyTV,
        ShinyCelebrations,
        ShinySlotoShow,
        ShinySlotoShowEntrance,
        ShinySlotoShowBonusBanner,
        SlotoCityShiny,
        TvShiny,
        CelebrationsOfEuropeaShiny,
        SlotoShowShiny,
        SlotoShowCastleShiny,
        Dummy,
        /// <summary>The card bingo widget (123's SlotoCardsBingo), and the badge kind its listener looks for.</summary>
        SlotoCardsBingo,
        SlotoBingoBadge,
        LevelMap,
        /// <summary>The clan's tournament rank widget in a machine (042).</summary>
        ClansTournamentsMachineWidget,
        FeatureClans,
        /// <summary>The hidden-object event's widget (125/HiddenObject).</summary>
        HiddenObject,
        /// <summary>The auctions' slot widget (125/Auctions).</summary>
        Auctions,
        CasinoGuard,
        Saga,
        /// <summary>A game's slot widget, and the blast game's (125/BlastGame).</summary>
        Game,
        BastilleGame,
        /// <summary>The hunt's widget (125/XHunt).</summary>
        CE_XHunt,
        DoorsGame,
        DOORS_FEATURE = DoorsGame,
        Adventures,
        Adventure = Adventures,
        /// <summary>The SlotoHeroes widget (125/SlotoHeroes).</summary>
        SlotoHeroes
    }
}
