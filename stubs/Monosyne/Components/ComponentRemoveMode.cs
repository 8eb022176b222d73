// Stand-in for the Monosyne engine's child removal modes: Delete, UnloadTexture and Dispose dispose the removed child (the
// latter also unloads what it loaded), as Destroy does; Exit and Deactivate deinitialize it; Scene and DoNotDispose only
// take it out of the scene.
namespace Monosyne.Components
{
    public enum ComponentRemoveMode
    {
        Scene,
        Exit,
        Deactivate,
        Delete,
        UnloadTexture,
        Dispose,
        Destroy,
        DoNotDispose,
        /// <summary>Disposed with its removal, as Dispose (132's wall text bubble removes its context menu so).</summary>
        Dipose = Dispose,
        /// <summary>Only taken out of the scene, as Scene (130's tutorial views, kept to be shown again).</summary>
        PreservePacking = Scene,
        /// <summary>Only taken out of the scene, as Scene (094's puzzle board detaches its cells).</summary>
        Detach = Scene,
        /// <summary>Only taken out of its container, as Scene (130's fade node, moved under the highlight masks).</summary>
        Container = Scene,
        /// <summary>Disposed with its removal, as Dispose (088's Inbox removes its rows so).</summary>
        Immediate = Dispose,
        /// <summary>Only taken out, as DoNotDispose (088's Inbox rows keep their views so).</summary>
        Manual = DoNotDispose,
        /// <summary>Only taken out, as DoNotDispose (the profile's pages are added again later).</summary>
        NoDispose = DoNotDispose,
        /// <summary>Disposed with its removal, as Dispose (125's coin fly animation removes its animations so).</summary>
        DisposeIfNotChild = Dispose,
        /// <summary>Disposed with its removal, as Dispose (109's trophies widget removes its machine icon so).</summary>
        RemoveAndDispose = Dispose,
        /// <summary>Disposed with its removal, unloading what it loaded, as Dispose (109's trophies scroll).</summary>
        Unload = Dispose,
        /// <summary>Only taken out of the scene, kept for reuse (125's machine playlist banner clears its holders so).</summary>
        Hide = Scene,
        /// <summary>Disposed with its removal, as Dispose (107's emoji panel).</summary>
        DisposeAndDestroy = Dispose,
        CascadeDispose = Dispose,
        /// <summary>Only taken out of the scene, as Scene (125/AceMachine's game view detaches its prize icons, added again on its next showing).</summary>
        RemoveFromHierarchy = Scene,
        /// <summary>Only taken out, as DoNotDispose (123's bingo cell releases the album card view it holds).</summary>
        Release = DoNotDispose,
        /// <summary>Only taken out of its parent, as Scene (125's shiny challenge card item empties its place holder so).</summary>
        DetachFromParent = Scene,
        /// <summary>Disposed with its removal, its children with it, as Dispose (125's progress map rules).</summary>
        DisposeChildren = Dispose,
        ClearTree,
        ImmediatelyDispose,
        RemoveOnly,
        ReturnToPool,
        /// <summary>Only taken out of its parent, not disposed (084's video moved between items).</summary>
        JustRemove = DoNotDispose,
        DetachAndDispose,
        /// <summary>Taken out and deinitialized, as Exit (125's level map detaches its pooled items so).</summary>
        Gracefully = Exit,
        /// <summary>Disposed with its removal, as Dispose (125's level map popup).</summary>
        DisposeAndRemove = Dispose,
        /// <summary>Disposed with its removal, as Dispose (103's board removes its views so).</summary>
        Disposing = Dispose,
        /// <summary>Only taken out, as DoNotDispose (103's dice timer keeps its view so).</summary>
        Keep = DoNotDispose,
        /// <summary>Disposed with its removal, its children with it, as Dispose (125's saga jackpot prize popup).</summary>
        DisposeDescendants = Dispose,
        /// <summary>The machines' component removals: disposed (AutoDestroy), only taken out of the scene (Clear,
        /// DetachView, OnlyFromSceneGraph, Original), kept (ReferenceOnly) or deinitialized (Stop).</summary>
        AutoDestroy = Dispose,
        Clear = Scene,
        DetachView = Scene,
        OnlyFromSceneGraph = Scene,
        Original = Scene,
        ReferenceOnly = DoNotDispose,
        Stop = Exit,
        /// <summary>Hidden where it is drawn, as Scene (041's mascot list items).</summary>
        HideAtDrawingOrHide = Scene,
        /// <summary>Removed with its children, as Dispose (041's mascot progress view).</summary>
        RECURSIVELY = Dispose,
        SkipDeinitialization,
        /// <summary>Only taken out, its caches kept, as DoNotDispose (123's clan challenge arena re-adds its reward icons).</summary>
        KeepCaches = DoNotDispose,
        DestroyChildren,
        /// <summary>Taken out and disposed, as Dispose (125/Stories' cut scene popup drops the finished scene's presenter so).</summary>
        DetachAndDelete = Dispose,
        Drop,
        IfParentEnded,
        /// <summary>Taken out of its parent and disposed, as Dispose (125/Auctions' main screen).</summary>
        UnparentAndDispose = Dispose,
        /// <summary>A removed image is disposed, as Dispose (125/Auctions' widget).</summary>
        RemoveImage = Dispose,
        FROM_SCENE_TREE = Scene,
        /// <summary>Disposed with its removal, its children with it, as Dispose (125/Saga's views).</summary>
        DestroyAll = Dispose,
        DestroyNative = Dispose,
        WithChildren = Dispose,
        /// <summary>Only taken out, its children kept, as DoNotDispose (125/Saga's panel).</summary>
        KeepChildComponents = DoNotDispose,
        /// <summary>125/BlastGame's names: disposed (DisposeRemoved, Recursively), deinitialized (CallDeinit), only taken out (DetachOnly).</summary>
        DisposeRemoved = Dispose,
        Recursively = Dispose,
        CallDeinit = Exit,
        DetachOnly = Scene,
        /// <summary>Disposed with its removal, as Dispose (125/DoorsGame's board replaces its cabins and doors so).</summary>
        AndDispose = Dispose,
        /// <summary>Only taken out of its parent, as Scene (125/Wolf3Map's clan list: its holder moved under a scroller, its rows cleared).</summary>
        /// <summary>Only taken out of the scene, as Scene (125/Adventures' map containers).</summary>
        SafeMark = Scene,
        SoftDelete = Scene,
        /// <summary>Disposed with its removal, as Dispose (125/Pachinko's sku pins).</summary>
        DisposeNode = Dispose,
        /// <summary>125/Dashes' names: taken out and disposed (DisposeDetached, Recursive), only taken out (Remove: the bank view
        /// its scroll holder shows again).</summary>
        DisposeDetached = Dispose,
        Recursive = Dispose,
        Remove = DoNotDispose
    }
}
