/*
 * Turns a UI Button's presses into either an OnClick or an OnHold event. On pointer down, a
 * one-shot listener is attached to Button.onClick. If HoldTime is positive, a coroutine also
 * counts down frame time: a click before the countdown ends raises OnClick, and otherwise the
 * listener is removed and OnHold is raised. With HoldTime 0, every click raises OnClick.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [RequireComponent(typeof (Button))]
    public class SGUIButtonView : SGUIView<SGUIButtonViewModel>, IPointerDownHandler
    {
        [SerializeField]
        private float m_holdTime;

        private UnityEvent m_onClick = new UnityEvent();
        private UnityEvent m_onHold = new UnityEvent();

        private Coroutine m_holdRoutine;
        private UnityAction m_pendingClick;

        protected Button Button { get; private set; }

        public UnityEvent OnClick { get { return m_onClick; } }

        public UnityEvent OnHold { get { return m_onHold; } }

        protected float HoldTime { get { return m_holdTime;  } }

        protected override void Awake()
        {
            // The button is fetched before base.Awake. OnModelUpdate returns early while Button is
            // null.
            Button = GetComponent<Button>();

            base.Awake();
        }

        protected virtual void OnDestroy()
        {
            OnHold.RemoveAllListeners();
        }

        internal override void OnModelUpdate( SGUIButtonViewModel model )
        {
            if (Button == null) return;

            base.OnModelUpdate(model);

            Button.interactable = model.Interactable;
        }

        private IEnumerator ProcessPointerDown()
        {
            float holdTime = HoldTime;
            bool clicked = false;

            UnityAction onClick = null;
            // The delegate is declared as null first so that it can remove itself. Once it runs, a
            // later click from this press cannot raise OnClick again.
            onClick = delegate { clicked = true; Button.onClick.RemoveListener(onClick); OnClick.Invoke(); };
            m_pendingClick = onClick;

            Button.onClick.AddListener( onClick );

            // For example, with HoldTime 0.5 at 60 frames per second, this loops for about 30
            // frames unless a click arrives first.
            while (!clicked && holdTime > 0)
            {
                holdTime -= Time.deltaTime;

                yield return null;
            } 

            // Removing the listener means that releasing after a hold raises no click.
            if (!clicked)
            {
                Button.onClick.RemoveListener( onClick );
                OnHold.Invoke();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (Button.interactable)
            {
                // Any listener left from an earlier press is dropped, so that one click raises
                // OnClick only once.
                if (m_pendingClick != null) Button.onClick.RemoveListener(m_pendingClick);
                if (HoldTime > 0)
                {
                    // A new press restarts the countdown rather than running two at once.
                    if (m_holdRoutine != null) StopCoroutine(m_holdRoutine);
                    m_holdRoutine = StartCoroutine(ProcessPointerDown());
                }
                else
                {
                    UnityAction onClick = null;
                    onClick = delegate { Button.onClick.RemoveListener(onClick); OnClick.Invoke(); };
                    m_pendingClick = onClick;

                    Button.onClick.AddListener(onClick);
                }
            }
        }
    }
}
