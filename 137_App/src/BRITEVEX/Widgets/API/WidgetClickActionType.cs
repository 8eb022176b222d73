namespace BRITEVEX.Widgets.API
{
    /// <summary>What a click on a widget does (reported with the click).</summary>
    public enum WidgetClickActionType
    {
        Open,
        UrlLink,
        /// <summary>The click is the widget's own (the quick-buy offer buys).</summary>
        WidgetOnly,
        LeftPanelOpening,
        /// <summary>The click does nothing of its own (123's bingo widget opens its board itself).</summary>
        None,
        /// <summary>The click opens the feature and the widget acts on it too (125's level map widget).</summary>
        Both,
        /// <summary>The click opens scene nodes of the widget's own (042's tournament widget opens its arena itself).</summary>
        OpenSceneNodesOnClick,
        /// <summary>The click opens the feature's more-info screen (125/Auctions' widget opens its inventory).</summary>
        MoreInfo,
        OpenChallengeInfoScreen,
        /// <summary>The click opens the feature's book; the widget's store button opens the store (125/SlotoHeroes).</summary>
        StoreButton,
        CustomAction,
        /// <summary>The click is handled by the feature's own widget controller (125/BlastGame).</summary>
        GameSpecific,
        /// <summary>The click is handled by the widget's own presenter (125/XHunt's widget opens the hunt).</summary>
        Custom,
        /// <summary>The click's action comes with the widget's config (125/DoorsGame's widget).</summary>
        CONFIG,
        LeftSidePanelPlugin,
        Unclassified
    }
}
