namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IGroupAnimationBuilder
    {
        /// <summary>
        /// Opens a group that runs its steps one after another.
        /// </summary>
        IAnimationBuilder Series();

		/// <summary>
		/// Opens a group whose children run together. WaitAll waits for every child and WaitFirst
		/// for the first one.
		/// </summary>
		IAnimationBuilder Parallel(ParallelType type = ParallelType.WaitAll);
		
		/// <summary>
		/// Closes the innermost open group.
		/// </summary>
		IAnimationBuilder End();
    }
}
