namespace RENNOTIA.Client
{
	/// <summary>
	/// A view bound to one model. Each model update shows or hides the view and pauses or resumes
	/// it; disabling the model deactivates the view's object.
	/// </summary>
	public class SGUIView<T> : SGUIViewBase where T : SGUIViewModel<T>
	{
		private T m_model;

		public virtual T Model
		{
			get { return m_model; }
			set
			{
				if (m_model != null)
				{
					m_model.OnModelUpdated.RemoveListener(OnModelUpdate);
					m_model.OnDisabledToggled.RemoveListener(OnDisabledToggled);
				}

				m_model = value;

				if (m_model != null)
				{
					m_model.OnModelUpdated.AddListener(OnModelUpdate);
					m_model.OnDisabledToggled.AddListener(OnDisabledToggled);
				}
			}
		}

		protected override void Awake()
		{
			base.Awake();

			if (Model != null)
			{
				OnModelUpdate(Model);
			}
		}

		internal virtual void OnModelUpdate(T model)
		{
			Visible = model.Visible;
			IsPaused = model.Paused;
		}

		protected virtual void OnDisabledToggled()
		{
			gameObject.SetActive(!Model.Disabled);
		}
	}

	/// <summary>
	/// Fixes the view to the plain view model, for views that need no model of their own.
	/// </summary>
	public class SGUIView : SGUIView<SGUIViewModel>
	{
	}
}
