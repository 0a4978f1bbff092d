using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client
{
    public class SGUIButtonToggleView : SGUIToggleView<SGUIButtonToggleViewModel>
    {
        [SerializeField]
        private SGUIButtonView m_untoggledButton;
        [SerializeField]
        private SGUIButtonView m_toggledButton;

        public SGUIButtonView UntoggledButton 
        { 
            get { return m_untoggledButton; }
        }
        public SGUIButtonView ToggledButton
        {
            get { return m_toggledButton; }
        }

        public override SGUIButtonToggleViewModel Model
        {
            get { return base.Model; }
            set 
            { 
                // Hands each button view the child model that the toggle model created in its
                // constructor. A null value would throw at value.UntoggledButtonModel.
                base.Model = value;
                UntoggledButton.Model = value.UntoggledButtonModel;
                ToggledButton.Model = value.ToggledButtonModel;
            }
        }

        protected override void Awake()
        {
            base.Awake();

            UntoggledButton.OnClick.AddListener(ToggleClick);
            UntoggledButton.OnHold.AddListener(ToggleHold);
            ToggledButton.OnClick.AddListener(ToggleClick);
            ToggledButton.OnHold.AddListener(ToggleHold);

            // Only the untoggled button is shown at start.
            ToggledButton.gameObject.SetActive(false);
        }

        protected virtual void ToggleClick()
        {
            // A false ToggleOnClick makes the click do nothing here.
            if (Model.ToggleOnClick)
            {
                Toggle();
            }
        }

        protected virtual void ToggleHold()
        {
            if (Model.ToggleOnHold)
            {
                Toggle();
            }
        }
    }
}
