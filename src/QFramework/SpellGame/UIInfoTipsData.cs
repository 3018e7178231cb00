/*
 * Panel data for UIInfoTips, whose OnOpen shows Content as the message.
 */
namespace QFramework.SpellGame
{
	public class UIInfoTipsData : UIPanelData
	{
		public string Content;
	}
}
