/*
 * Stories feature key; because it is a const, each caller embeds the value when it is compiled.
 */
namespace BRITEVEX.Machines.Slots.Components.Stories
{
    public static class StoriesConstants
    {
        public const string StoriesFeature = "StoriesFeature";
    }
}
