// Stand-in for the framework's multi-scene resource tags (SF.Common.UI.MultiSceneResource): the tag of a control's common
// scene (the first of its multi-scene resource's paths).
namespace SF.Common.UI
{
    public static class MultiSceneResource
    {
        public const int Common = 0;
    }
}
