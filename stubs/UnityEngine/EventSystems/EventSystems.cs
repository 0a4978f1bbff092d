// Stand-in for the Unity engine's event system: the pointer handler interfaces the host's clicks and long presses go through.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
	}

	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler : IEventSystemHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive ()
		{
			return isActiveAndEnabled;
		}

		/// <summary>The host's click on an object: pointer down, up and click on each of its handlers.</summary>
		public static void Click (GameObject target)
		{
			PointerEventData data = new PointerEventData();
			foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
			foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
			foreach (IPointerClickHandler h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
		}

		/// <summary>The host's finger goes down on an object and stays (a long press): its pointer-down handlers, then the mouse button held over it.</summary>
		public static void Hold (GameObject target)
		{
			PointerEventData data = new PointerEventData();
			foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
			Input.Hold(target);
		}

		/// <summary>The held finger lifts: the mouse button goes up, then pointer up, and a click while the object is still shown.</summary>
		public static void Release (GameObject target)
		{
			Input.Release();
			PointerEventData data = new PointerEventData();
			foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
			if (!target.activeInHierarchy) return;
			foreach (IPointerClickHandler h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
		}
	}
}
