using System;

namespace ZenmeBex.Storage
{
	/// <summary>
	/// Raised when a requested storage item cannot be found or used.
	/// </summary>
	public class ItemNotFoundException : Exception
	{
		public ItemNotFoundException(string message)
			: base(message)
		{
		}
	}
}
