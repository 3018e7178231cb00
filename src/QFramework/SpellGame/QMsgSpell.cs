/*
 * Carries the chosen chapter number in a SelectChapter message to the spell main panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.SpellGame
{
	public class QMsgSpell : QMsg
	{
		public int Chapter;

		public QMsgSpell(int chapter) : base((int)QSpellMainEventId.SelectChapter)
		{
			Chapter = chapter;
		}
	}
}
