/*
 * Turns touches on the mascot's touch area into an analytics event and a plain .NET event.
 * Initialize hooks the widget's TouchEvent and dispose unhooks it. In between, each qualifying
 * touch logs a clan mascot event tagged with the clan id, raises MascotTouchEvent, and accepts the
 * touch.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotCharacterTouchPresenter : PresenterBase
    {
        private readonly Parameters _parameters;
        private readonly ISlotomaniaAnalytics _analytics;
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check even when nobody
        /// has subscribed.
        /// </summary>
        public event Action MascotTouchEvent = () => { };

        public ClansMascotCharacterTouchPresenter(Parameters parameters, ISlotomaniaAnalytics analytics)
        {
            _parameters = parameters;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            Subscribe();

            return Task.CompletedTask;
        }

        private void Subscribe()
        {
            // The same method instance is added here and removed in Unsubscribe. Removal works
            // only because both use OnMascotTouch.
            _parameters.MascotTouchArea.TouchEvent += OnMascotTouch;
        }

        private void Unsubscribe()
        {
            _parameters.MascotTouchArea.TouchEvent -= OnMascotTouch;
        }

        private void OnMascotTouch(WidgetNode widgetNode, AbstractTouchEvent touchEvent)
        {
            // Only AbstractTouchEvent instances of type TouchEvent are handled. Any other touch
            // event kind is ignored and left unaccepted.
            if (touchEvent is TouchEvent)
            {
                _analytics.LogEvent(ES.ClanMascotEvent("LobbyCharacterClicked", _parameters.ClanId));
                MascotTouchEvent();
                // Accepting runs after the log and after the subscribers have run.
                touchEvent.Accept();
            }
        }

        protected override void OnDispose()
        {
            // Without this, the widget would keep calling into a disposed presenter.
            Unsubscribe();
        }

        internal class Parameters
        {
            public Parameters(string clanId, WidgetNode mascotTouchArea)
            {
                ClanId = clanId;
                MascotTouchArea = mascotTouchArea;
            }

            public string ClanId { get; }

            public WidgetNode MascotTouchArea { get; }
        }
    }
}
