/*
 * Spaces at least one element evenly along X, with equal gaps at both ends and between elements,
 * using the first element's width for all of them.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Stories.Presenters.Util
{
    public static class StoryChoiceButtonLayout
    {
        public static void SetPositions(AbstractNode[] elements, float totalSize)
        {
            int count = elements.Length;
            int elementSize = elements[0].BoundingRect.Width;
            // Example: 3 elements of width 100 in 500 give (500-300)/4 = 50, so X = 50, 200, 350.
            float elementMargin = (totalSize - (elementSize * count)) / (count + 1);
            for (int i = 0; i < count; i++)
            {
                elements[i].TransformModel.PositionX = (elementMargin * (i + 1)) + (elementSize * i);
            }
        }
    }
}
