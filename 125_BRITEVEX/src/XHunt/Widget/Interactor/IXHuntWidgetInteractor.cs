/*
 * Read-only widget data: the latest step-changed model, the hunt duration, and the background,
 * title and hunt icon sprites.
 */
using Monosyne.Sprite;
using BRITEVEX.XHunt.Common.Model;
using System;

namespace BRITEVEX.XHunt.Widget.Interactor
{
public interface IXHuntWidgetInteractor
{
XHuntStepChangedModel ChaseStateUpdateArgs { get; }

TimeSpan HuntDuration { get; }

SpriteFrameSheet WidgetBgIcon { get; }

SpriteFrameSheet WidgetTitleIcon { get; }

SpriteFrameSheet HuntIcon { get; }
}
}
