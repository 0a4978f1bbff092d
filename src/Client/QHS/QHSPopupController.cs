/*
 * UnityEvent types that carry popup data, plus a flag on close.
 */
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public class PopupCloseEvent : UnityEngine.Events.UnityEvent<QHSPopupData, bool> {}
	public class ButtonUnityEvent : UnityEngine.Events.UnityEvent<QHSPopupData> {}	
}
