/*
 * Panel data holding spell objects and the cached current level.
 */
using System.Collections.Generic;


namespace QFramework.SpellGame
{
	public class UISpellPlayerGameData : UIPanelData
	{
		public List<SpellObject> ObjList;
		public ILevel CurLevelCache;
	}
}
