// Stand-in for the reel engine's response tests (the conditions its game state machine's transitions fire on): what a spin
// response says of bonus games, scatters and free spins (ReelsEngine.BaseGame.ReelNetAPI.SpinResponse), and of the free
// spins that were running before it. A response that is not a spin response says nothing.
using ReelsEngine.BaseGame.ReelNetAPI;

namespace ReelsEngine.BaseGame.StateMachine
{
    internal static class SpinResponseTests
    {
        public static bool IsBonus(object response) => (response as SpinResponse)?.IsBonus == true;

        /// <summary>A scatter game (a bonus game comes first).</summary>
        public static bool IsScatter(object response) => !IsBonus(response) && (response as SpinResponse)?.IsScatter == true;

        /// <summary>The free spins left.</summary>
        public static int FreeSpins(object response) => (response as SpinResponse)?.FreeSpins?.Count ?? 0;

        public static bool IsGift(object response) => (response as SpinResponse)?.FreeSpins?.IsGift == true;

        /// <summary>Free (or gift) spins begin with the response (a bonus game or a scatter comes first).</summary>
        public static bool BeginsFreeSpins(object response) =>
            !IsBonus(response) && !IsScatter(response) && (response as SpinResponse)?.FreeSpins?.IsBegin == true;

        /// <summary>A plain spin's response: no bonus game, no scatter, no free spins beginning.</summary>
        public static bool IsPlain(object response) => !IsBonus(response) && !IsScatter(response) && !BeginsFreeSpins(response);
    }
}
