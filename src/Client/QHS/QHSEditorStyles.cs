/*
 * Builds two shared GUIStyles once, in the static constructor: a bold green header style and a
 * white text style.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	class QHSEditorStyles
	{
		public static GUIStyle HeaderStyle;
		public static GUIStyle TextStyle;

		static QHSEditorStyles()
		{
			HeaderStyle = new GUIStyle();
			HeaderStyle.fontStyle = FontStyle.Bold;
			HeaderStyle.normal.textColor = new Color(0.1f, 0.64f, 0f);

			TextStyle = new GUIStyle();
			TextStyle.normal.textColor = Color.white;
		}
	}
}
