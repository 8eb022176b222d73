namespace BRITEVEX.AnimationBuilder.Contracts
{
	/// <summary>
	/// Handle returned by a started operation, so callers can poll it for completion.
	/// </summary>
	public interface IExecutionToken
	{
		//Describes, whether this token was finished
		bool IsReady { get; }
	}
}
