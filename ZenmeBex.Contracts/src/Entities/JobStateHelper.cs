/*
 * Keeps one shared static integer, All, set to 23.
 */
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Contracts.Entities
{
   
    public static class JobStateHelper
	{
		public static int All = 23;
	}
}
