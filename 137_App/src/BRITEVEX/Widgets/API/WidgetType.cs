namespace BRITEVEX.Widgets.API
{
    /// <summary>The kinds of widget in a machine's widgets panel, by the ids the widgets service gives them.</summary>
    public enum WidgetType
    {
        Trophies,
        QuickBuyOffer,
        Snakes,
        /// <summary>
        /// The hero puzzle game's lobby widgets (094), by their looks. HeroWidgetController takes a request for
        /// ShinySlotoCity, ShinyTV, ... and its builder picks the skin by that type's name; the skins answer to
        /// SlotoCityShiny, TvShiny, ... and register the widget under those, which the widgets panel must find among the
        /// request's types: one widget each, named (first, as the type's text) by its skin.
        /// </summary>
        SlotoCityShiny,
        TvShiny,
        CelebrationsOfEuropeaShiny,
        SlotoShowShiny,
        ShinySlotoShowEntrance,
        ShinySlotoShowBonusBanner,
        ShinySlotoCity = SlotoCityShiny,
        ShinyTV = TvShiny,
        ShinyCelebrations = CelebrationsOfEuropeaShiny,
        ShinySlotoShow = SlotoShowShiny,
        SlotoShowCastleShiny = 13,
        Dummy,
        /// <summary>
        /// The card bingo widget (123's SlotoCardsBingo). Its listener answers a panel that asks for SlotoBingoBadge, and its
        /// model registers as SlotoCardsBingo, which the panel takes only among the kinds it asked for: one value (the kinds
        /// after it keep their numbers).
        /// </summary>
        SlotoCardsBingo,
        SlotoBingoBadge = SlotoCardsBingo,
        LevelMap = 17,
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
