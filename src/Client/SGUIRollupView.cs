using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Shows its model's value as whole credits in the Text beside it.
	/// </summary>
	[RequireComponent(typeof (Text))]
	public class SGUIRollupView : SGUIView<SGUIRollupViewModel>
	{
		protected Text Text { get; private set; }

		protected override void Awake()
		{
			Text = GetComponent<Text>();
			base.Awake();
		}

		internal override void OnModelUpdate(SGUIRollupViewModel model)
		{
			base.OnModelUpdate(model);
			Text.text = ((long)model.Value).ToString("N0");
		}
	}
}
