/*
 * Defines the base for models that track their own changes and notify listeners, with a tree of
 * child models built by reflection at construction. The constructor scans the concrete type's
 * non-public instance properties: each one typed as a model gets a new instance that is recorded
 * as a child, and each generic list of models gets an empty list. Setters in derived classes call
 * Updated or AddSubModel to raise a dirty flag. TriggerOnModelUpdatedIfChanged then walks the
 * tree, firing OnModelUpdated once per dirty model and clearing its flag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [Serializable]
    public abstract class SGModel<T> : ISGModel where T : SGModel<T>
    {
        public class SGModelEvent : UnityEvent<T> { }

        /// <summary>
        /// This runs before any derived constructor body, so child models already exist when
        /// derived constructors use them. Derived field initializers run before it, so their values
        /// are already set.
        /// </summary>
        public SGModel()
        {
            OnModelUpdated = new SGModelEvent();

            // Starts dirty, so the first flush always fires OnModelUpdated once.
            HasBeenUpdated = true;

            // The list must exist before CreateChildren, because AddSubModel appends to it.
            SubModels = new List<ISGModel>();

            CreateChildren();
        }

        public abstract bool Disabled { get; set; }

        public abstract UnityEvent OnDisabledToggled { get; protected set; }

        public abstract bool Visible { get; set; }

        public abstract bool Paused { get; set; }

        public bool HasChildren { get { return SubModels.Count > 0; } }

        public SGModelEvent OnModelUpdated { get; private set; }

        private bool HasBeenUpdated { get; set; }

        protected List<ISGModel> SubModels { get; private set; }

        /// <summary>
        /// Fires this model's event when it is dirty or force is true, and then recurses into every
        /// child whatever this model's state. Each child decides from its own flag.
        /// </summary>
        public void TriggerOnModelUpdatedIfChanged( bool force=false )
        {
            if (HasBeenUpdated || force)
            {
                OnModelUpdated.Invoke(this as T);
                HasBeenUpdated = false;
            }

            foreach (var model in SubModels)
            {
                model.TriggerOnModelUpdatedIfChanged( force );
            }
        }

        public bool ContainsChild(ISGModel model)
        {
            return SubModels.Contains(model);
        }

        protected void AddSubModel( ISGModel model )
        {
            SubModels.Add( model );
            HasBeenUpdated = true;
        }

        protected void Updated()
        {
            HasBeenUpdated = true;
        }

        protected virtual void CreateChildren()
        {
            // These flags return non-public properties, which includes internal and protected ones
            // but not public ones.
            foreach (PropertyInfo info in GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty))
            {
                // any property of type ISGModel should be instantiated, added to our children list, and assigned to the property
                if (typeof(ISGModel).IsAssignableFrom(info.PropertyType))
                {
                    // This needs a parameterless constructor, and that constructor builds the
                    // child's own children in turn.
                    var child = Activator.CreateInstance(info.PropertyType) as ISGModel;

                    AddSubModel(child);

                    info.SetValue(this, child, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, null, null);
                }
                else if (info.Name != "SubModels" && typeof(System.Collections.IEnumerable).IsAssignableFrom(info.PropertyType) && info.PropertyType.IsGenericType && typeof(ISGModel).IsAssignableFrom(info.PropertyType.GetGenericArguments()[0]))
                {
                    // The list starts empty, and its items are never added to SubModels.
                    var list = Activator.CreateInstance(info.PropertyType);

                    info.SetValue(this, list, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, null, null);

                    list = info.GetValue(this, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetProperty, null, null, null);
                }
            }
        }
    }
}
