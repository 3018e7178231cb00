namespace QFramework.SpellGame
{
	/// <summary>
	/// The hot-fix version file (hotfix.json, local or from the server): one DLLJson record.
	/// </summary>
	public class VersionDll : DLLJson
	{
	}
}
