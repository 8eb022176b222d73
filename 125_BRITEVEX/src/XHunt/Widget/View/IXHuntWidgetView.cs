using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions.Timer.View;
using System;

namespace BRITEVEX.XHunt.Widget.View
{
public interface IXHuntWidgetView : IXHuntWidgetNotificationView, ITimerView
{
/// <summary>
/// Event for widget clicks.
/// </summary>
event Action Clicked;

/// <summary>
/// Remaining time string presenter.
/// </summary>
IPluralTextResolver TimerTextResolver { get; }

/// <summary>
/// Sets remaining time content.
/// </summary>
/// <param name="timeAmount">Remaining time to the end of the hunt</param>
void SetRemainingTime(string timeAmount);

/// <summary>
/// Sets widget hunt icon into visual hierarchy.
/// </summary>
/// <param name="huntIcon">Widget hunt icon</param>
void SetWidgetHuntIcon(SpriteFrameSheet huntIcon);

/// <summary>
/// Sets background with back base for a widget.
/// </summary>
/// <param name="bgBack">Widget background</param>
void SetWidgetBg(SpriteFrameSheet bgBack);

/// <summary>
/// Sets background with front base for a widget.
/// </summary>
/// <param name="bgFront">Widget front background</param>
void SetWidgetTitle(SpriteFrameSheet bgFront);
}
}
