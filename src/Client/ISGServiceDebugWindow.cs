/*
 * Contract for a service that draws its own debug window, with an ID, a settable scroll position
 * and a draw call.
 */
using UnityEngine;

namespace RENNOTIA.Client
{
	public interface ISGServiceDebugWindow
	{
		string DebugWindowID { get; }

		Vector2 DebugWindowScroll { get; set; }

		void OnDebugWindow ();
	}
}
