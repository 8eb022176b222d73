/*
 * Asset name constants for the widget background and title, a read interface for the last chase
 * update model, and a mutator that extends it with an initial setter.
 */
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Widget.Storage
{
public static class XHuntAssetNames
{
public const string XHuntWidgetBg = "xhunt_widget_bg1";
public const string XHuntWidgetBgTitle = "xhunt_widget_bg2";
}

public interface IXHuntWidgetStorage
{
XHuntStepChangedModel LastChaseUpdateStateArgs { get; }
}

/// <summary>
/// Because it extends the read interface, one object can serve both readers and the writer.
/// </summary>
public interface IXHuntWidgetStorageMutator : IXHuntWidgetStorage
{
void SetInitialChaseUpdateStateArgs(XHuntStepChangedModel chaseUpdateArgs);
}
}
