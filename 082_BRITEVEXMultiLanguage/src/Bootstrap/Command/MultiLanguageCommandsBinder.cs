namespace BRITEVEX.MultiLanguage.Bootstrap.Command
{
    using EventBus;
    using BRITEVEX.EventBusExtensions.Commands;
    using BRITEVEX.MultiLanguage.Command.EventBus;

    internal class MultiLanguageCommandsBinder : GenericCommandBinder
    {
        /// <summary>
        /// Commands are bound under the "BRITEVEX.MultiLanguage" topic; the names below are the
        /// event names the bus uses.
        /// </summary>
        public MultiLanguageCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.MultiLanguage")
        {
            Bind("ShowLanguageSelector")
                .To<OpenLanguageSelectorEventBusCommand>()
                .Build();

            Bind("ChangeClientLanguage")
                .To<ChangeLanguageEventBusCommand>()
                .Build();
        }
    }
}
