/*
 * Poll payload whose nested config holds the poll id plus background and trigger type strings.
 */
namespace BRITEVEX.BoardGame.Model.Dto
{
	public class PollPayloadDto
	{
		public PollConfigDto poll;

		public class PollConfigDto
		{
			public string id;
			public PollConfigDataDto data;
		}

		public class PollConfigDataDto
		{
			public string background;
			public string triggerType;
		}
	}
}
