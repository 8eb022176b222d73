// Stand-in for the framework's machine left panel kinds (BRITEVEX.LeftSideBar.LeftPanelType).
namespace BRITEVEX.LeftSideBar
{
    public enum LeftPanelType
    {
        None,
        Undefined,
        Widgets,
        Inbox,
        Messenger,
        Cashback,
        Sales,
        Shop,
        ShowingEvent,
        Tournamania,
        Widget,
        Invites,
        Neighbours,
        Event,
        Snakes,
        Snake,
        Blast,
        Hobbly,
        LuckyBox,
        OnBoarding,
        HOTournamaniaPanel,
        HOMachine,
        HOMachinePanel,
        Saga,
        SagaMachine,
        SagaPanel,
        Bastille,
        Status,
        BlastGame,
        Turnomania,
        BackToWidget,
        /// <summary>125/Adventures' machine panel (its own kind, its info tab, its lobby widget's tab) and its back-to-widget button.</summary>
        Adventure,
        info = Adventure,
        HudAdventures = Adventure,
        info_right = BackToWidget
    }
}
