using System;
using Monosyne.Events;
using Monosyne.Input;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Common
{
    /// <summary>
    /// The screen's touches as touch events: a finger put down raises Translated with a down event, a finger lifted
    /// with an up event, each at the touch's place (the shiny wand's tooltip hides on a release anywhere).
    /// </summary>
    public class GesturesTranslator : IDisposable
    {
        private readonly TouchPanel _touchPanel;

        public GesturesTranslator(Monosyne.Game game)
        {
            _touchPanel = game.Platform.TouchPanel;
            _touchPanel.Down += OnDown;
            _touchPanel.Up += OnUp;
        }

        public event Action<Event> Translated;

        public void Dispose()
        {
            _touchPanel.Down -= OnDown;
            _touchPanel.Up -= OnUp;
        }

        private void OnDown(Touch touch) => Translated?.Invoke(new DownEvent { Position = touch.Location });

        private void OnUp(Touch touch, Touch previous) => Translated?.Invoke(new UpEvent { Position = touch.Location });
    }
}
