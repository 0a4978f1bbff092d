// Stand-in for the Unity engine's event system: the pointer handler interfaces the host's clicks go through.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }
		public GameObject pointerPress { get; set; }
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
			PointerEventData data = new PointerEventData { pointerPress = target };
			foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
			foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
			foreach (IPointerClickHandler h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
		}
	}
}
