/*
 * Story video kinds, start or end; StoryStart is zero.
 */
namespace BRITEVEX.HiddenObject.Common {
    public enum VideoType {
        StoryStart,
        StoryEnd
    }
}
