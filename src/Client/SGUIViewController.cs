/*
 * Binds a model to a view component on the same GameObject. Awake creates a new model and assigns
 * the view, and the View setter passes the model to it and attaches listeners. Each LateUpdate
 * flushes the model's changes to listeners, so all changes made during a frame are reported once,
 * after Update. GotoState records the state in the model and then waits for the view's transition.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    public abstract class SGUIViewControllerBase : SGMonoBehaviour
    {
        public abstract IEnumerator GotoState( string state );
    }

    public abstract class SGUIViewController<M, V> : SGUIViewControllerBase
        where M : SGUIViewModel<M>, ISGModel, new()
        where V : SGUIView<M>
    {
        [SerializeField]
        protected M m_model;

        private V m_view;

        public M Model
        {
            get { return m_model; }
            private set { m_model = value; }
        }

        public V View
        {
            get { return m_view; }
            protected set
            {
                // The old view is detached and its listeners removed before the new view is
                // stored, so no view is left bound to this model.
                if (View != null)
                {
                    View.Model = null;
                    RemoveViewEventListeners();
                }

                m_view = value;

                if (View != null)
                {
                    View.Model = Model;
                    AddViewEventListeners();
                }
            }
        }

        protected virtual void Awake()
        {
            // Model must be set before View, because the View setter hands Model to the view.
            Model = Activator.CreateInstance( typeof(M) ) as M;

            View = GetComponent<V>();
        }

        protected virtual void LateUpdate()
        {
            Model.TriggerOnModelUpdatedIfChanged();
        }

        public override IEnumerator GotoState( string state )
        {
            // The model's state is set before the view's transition starts.
            Model.State = state;
            yield return StartCoroutine( View.Goto(state) );
        }

        public virtual void Destroy()
        {
            // Listeners are removed before the GameObject is destroyed.
            RemoveViewEventListeners();

            Destroy(gameObject);
        }

        protected virtual void AddViewEventListeners()
        {
        }

        protected virtual void RemoveViewEventListeners()
        {
        }
    }
}
