/*
 * Fires onHold once the left mouse button has been held over this UI rectangle for holdTime
 * seconds, polling Input in Update. A new press inside the rectangle rearms the component and
 * restarts the countdown. After firing, it stays disarmed until the next such press.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using RENNOTIA.Client.QHS;

namespace Assets.Sources.SG.Client.QHS.Utils.UI.Behaviours 
{
	class QHSHoldable : QHSMonoBehaviour
	{
		[Tooltip("Time to consider as long press (seconds)")]
		[SerializeField]
		private float holdTime = 1.0f;

		[System.Serializable]
		public class ButtonHoldEvent : UnityEvent { }
		[SerializeField]
			protected ButtonHoldEvent onHold;

		float countTime;
		bool isArmed;
		private RectTransform myRectTransform;
		private UnityEngine.Camera myCamera;

		protected float HoldTime { get { return holdTime; } }

		protected override void Awake()
		{
			base.Awake();
			myRectTransform = GetComponent<RectTransform>();
			foreach(Camera cam in Camera.allCameras)
			{
				if(cam.name == "Camera")
					myCamera = cam;
			}
		}

		public void Start()
		{
			countTime = holdTime;
			isArmed = true;
		}
			
		public void Update()
		{
			if (countTime > 0)
			{
				myRectTransform = GetComponent<RectTransform>();
				if (Input.GetMouseButtonDown(0) && RectTransformUtility.RectangleContainsScreenPoint(myRectTransform, Input.mousePosition, myCamera))
				{
					countTime = holdTime;
					isArmed = true;
				}

				// Moving the pointer outside the rectangle pauses the countdown without resetting
				// it. With holdTime 1 at 60 fps, onHold fires after about 60 held frames.
				if (isArmed && Input.GetMouseButton(0) && RectTransformUtility.RectangleContainsScreenPoint(myRectTransform, Input.mousePosition, myCamera))
				{
					countTime -= Time.deltaTime;

					if (countTime < 0.0f)
					{
						countTime = holdTime;
						isArmed = false;
						onHold.Invoke();
					}
				}
			}
		}
	}
}
