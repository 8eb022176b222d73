// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.IMultipleItemsPresentation is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    public partial interface IMultipleItemsPresentation
    {
        void Attach(global::Monosyne.Scene.V3.ContainerNode setsContainer);
        void Configure(global::BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.MultipleItemsPresentationLinearSettings settings);
        void Deinitialize();
        void Dettach();
        void Initialize(global::BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model.SetCompletionInfo[] completedSets, global::System.Func<dynamic, dynamic> arg1);
        global::System.Threading.Tasks.Task<global::Monosyne.Unit> ShowPresentation();
    }
}
