// Stand-in for the framework's canvas layer description (SF.Common.View.CanvasFactory.CanvasInitializationInfo): a layer of a
// canvas, by its number (its draw order) and the name its node gets.

namespace SF.Common.View.CanvasFactory
{
    public class CanvasInitializationInfo
    {
        public CanvasInitializationInfo(int layer, string name)
        {
            Layer = layer;
            Name = name;
        }

        public int Layer { get; }

        public string Name { get; }
    }
}
