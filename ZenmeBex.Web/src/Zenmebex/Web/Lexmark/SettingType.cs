namespace ZenmeBex.Web.Lexmark
{
	/// <summary>
	/// Type of an app setting the device reports; the settings ZenmeBex writes are strings.
	/// </summary>
	public enum SettingType
	{
		String
	}
}
