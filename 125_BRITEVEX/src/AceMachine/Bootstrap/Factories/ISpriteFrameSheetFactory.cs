/*
 * Declares how a sprite frame sheet is built from a stream.
 */
using System.IO;
using Monosyne.Sprite;

namespace BRITEVEX.AceMachine.Bootstrap.Factories
{
    internal interface ISpriteFrameSheetFactory
    {
        SpriteFrameSheet Create(Stream stream);
    }
}
