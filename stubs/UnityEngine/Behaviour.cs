// Stand-in for the Unity engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (gameObject != null) Engine.Refresh(gameObject);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && gameObject.activeInHierarchy; }
		}
	}
}
