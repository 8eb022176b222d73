/*
 * Exception the content system throws for missing, duplicate or in-use content nodes and for
 * scenes that can't be loaded.
 */
using System;

namespace ContentSystem
{
	public class ContentException : Exception
	{
		public ContentException()
		{
		}

		public ContentException(string message)
			: base(message)
		{
		}

		public ContentException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
