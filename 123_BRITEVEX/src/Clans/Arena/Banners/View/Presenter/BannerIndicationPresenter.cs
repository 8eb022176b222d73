/*
 * Drives the banner page dots. It shows one dot per banner, lights the dot of the current banner,
 * and reports through IndicationClicked which dot was touched.
 */
using System;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using Linq.Extras;

namespace BRITEVEX.Clans.Arena.Banners.View.Presenter
{
    public class BannerIndicationPresenter : PresenterBase<IBannerIndicationView>, IBannerIndicationPresenter
    {
        public event Action<int> IndicationClicked = a => { };
		
        private readonly WidgetNode[] _bannerIndication;
		
        public BannerIndicationPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            _bannerIndication = View.BannerIndication;
            _bannerIndication.Each(indicator => {indicator.TouchEvent += OnIndicatorTouchEvent;});
        }

        public void ShowIndicators(int bannerCount)
        {
            // All dots are hidden first, so dots left over from a longer list disappear. Zero or
            // one banner shows none, and bannerCount must not exceed the number of dots; for
            // example, 3 banners shows dots 0, 1 and 2.
            for (var i = 0; i < _bannerIndication.Length; i++)
            {
                View.HideIndicator(i);
            }
            if (bannerCount <= 1) return;
            
            for (var i = 0; i < bannerCount; i++)
            {
                View.ShowIndicator(i);
            }
        }

        private void OnIndicatorTouchEvent(WidgetNode widget, AbstractTouchEvent e)
        {
            // Raised for every touch event on a dot, whatever its kind, with that dot's position
            // in the array.
            IndicationClicked(_bannerIndication.IndexOf(widget));
        }

        public void HighlightIndicator(int index)
        {
            // Exactly one dot gets "on" and the rest "off"; an index outside the array turns them
            // all off.
            for (var i = 0; i < _bannerIndication.Length; i++)
            {
                var indicator = _bannerIndication[i]; 
                var textProperty = i == index ? "on" : "off";
                indicator.StateMachine.SendEvent(new ParamEvent<string>(textProperty));
            }
        }

        protected override void OnViewDispose()
        {
            _bannerIndication.Each(indicator => {indicator.TouchEvent -= OnIndicatorTouchEvent;});
            base.OnViewDispose();
        }
    }
}
