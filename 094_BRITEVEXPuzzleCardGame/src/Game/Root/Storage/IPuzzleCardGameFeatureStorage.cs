/*
 * Internal holder with settable slots for a Task of Unit and a PresentationRoot, so both can be
 * stored and read back later.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.Root.Storage
{
    internal interface IPuzzleCardGameFeatureStorage
    {
        Task<Unit> FeatureTask { get; set; }
        PresentationRoot Feature { get; set; }
    }
}
