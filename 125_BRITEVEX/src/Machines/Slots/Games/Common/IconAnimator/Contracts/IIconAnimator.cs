using BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Dtos;

namespace BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Contracts
{
    public interface IIconAnimator
    {
        /// <summary>
        /// Запускает на поиск анимации в каждокм айконе на ассете. уповление анимацией.
        /// </summary>
        IconAnimationToken StartIconAnimation(int reelIndex, params int[] iconIndexes);
        /// <summary>
        /// Stops every icon animation on the reel; the overload below stops only the listed icons.
        /// </summary>
        void StopIconAnimation(int reelIndex);
        /// <summary>
        /// The params array may be empty; what that means is left to the implementation.
        /// </summary>
        void StopIconAnimation(int reelIndex, params int[] iconIndexes);
    }
}
