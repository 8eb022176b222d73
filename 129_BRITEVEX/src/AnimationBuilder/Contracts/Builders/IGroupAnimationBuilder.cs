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

		/// <summary>
		/// A series group holding the steps the body adds (as Series(), the body, End()).
		/// </summary>
		IAnimationBuilder Series(System.Action body);

		/// <summary>
		/// A parallel group (all awaited) holding the steps the body adds (as Parallel(), the body, End()).
		/// </summary>
		IAnimationBuilder Parallel(System.Action body);
    }
}
