/*
 * Serves the widget's art and chase data. Three properties fetch sprite sheets from the dynamic
 * asset provider by fixed keys. ChaseStateUpdateArgs reads the step-change model last put into
 * widget storage, and HuntDuration subtracts the current UTC time from that model's end date.
 * Every property is computed on each read, so it reflects whatever the provider and storage hold
 * at that moment.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Sprite;
using SF.Common.Time;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Widget.Storage;

namespace BRITEVEX.XHunt.Widget.Interactor
{
	public class XHuntWidgetInteractor : IXHuntWidgetInteractor
	{
		private readonly IXHuntDynamicAssetProvider _dynamicAssetProvider;
		private readonly IDateTimeService _dateTimeService;
		private readonly IXHuntWidgetStorage _widgetStorage;

		public XHuntWidgetInteractor([NotNull] IXHuntDynamicAssetProvider dynamicAssetProvider, [NotNull] IXHuntWidgetStorage widgetStorage, IDateTimeService dateTimeService)
		{
			_widgetStorage = widgetStorage;
			_dynamicAssetProvider = dynamicAssetProvider;
			_dateTimeService = dateTimeService;
		}

		public SpriteFrameSheet WidgetBgIcon => _dynamicAssetProvider.GetImage("xhunt_widget_bg1");
		public SpriteFrameSheet WidgetTitleIcon => _dynamicAssetProvider.GetImage("xhunt_widget_bg2");
		public SpriteFrameSheet HuntIcon => _dynamicAssetProvider.GetImage("hunt_icon");
		public XHuntStepChangedModel ChaseStateUpdateArgs => _widgetStorage.LastChaseUpdateStateArgs;
		/// <summary>
		/// For example, an EndDate of 12:00 UTC read at 11:30 gives 30 minutes; after EndDate the
		/// span turns negative, since nothing clamps it.
		/// </summary>
		public TimeSpan HuntDuration => ChaseStateUpdateArgs.EndDate - _dateTimeService.UtcNow();
	}
}
