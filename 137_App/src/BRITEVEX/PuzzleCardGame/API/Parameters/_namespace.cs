namespace BRITEVEX.PuzzleCardGame.API.Parameters
{
    // The puzzle card game API's parameters namespace, which 094's hero widget imports; its parameters are in
    // BRITEVEX.PuzzleCardGame.API.Commands.
}
