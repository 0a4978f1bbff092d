using UnityEngine;

/// <summary>
/// Base class singleton for monobehaviours (used for managers).
/// See: http://wiki.unity3d.com/index.php?title=Singleton
/// </summary>
namespace RENNOTIA
{
    /// <summary>
    /// Base monobehaviour singleton.
    /// </summary>
    [ExecuteInEditMode]
    public class SGMonoBehaviourSingleton<T> : SGMonoBehaviour, System.IDisposable
        where T : SGMonoBehaviourSingleton<T>
    {
        /// <summary>Instance variable.</summary>
        private static T _instance;

        /// <summary>The lock object.</summary>
        private static object _lock = new object();

        /// <summary>Creates a new SGMonoBehaviourSingleton object.</summary>
        public SGMonoBehaviourSingleton()
            : base()
        {

        }

        /// <summary>Singletone instance getter.</summary>
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The null check here is repeated inside the lock in CreateSingleton so that
                    // only one instance is created when callers race.
                    CreateSingleton();
                }

                return _instance;
            }
        }

        /// <summary>Creates a singleton.</summary>
        private static void CreateSingleton()
        {
            lock (_lock)
            {
                // if instance is null after lock, again, check and create a new instance
                if (_instance == null)
                {
                    // find the gameobject.  We want to delete gameobjects that don't have components after we are done.
                    GameObject obj = GameObject.Find(typeof(T).Name);
                    if (obj == null)
                    {
                        obj = new GameObject(typeof(T).Name);
                        // In debug builds the object stays visible in the hierarchy; otherwise it
                        // is also hidden.
                        obj.hideFlags = UnityEngine.Debug.isDebugBuild ? HideFlags.DontSave : HideFlags.HideAndDontSave;
                        obj.isStatic = true;
                        DontDestroyOnLoad(obj);
                    }

                    _instance = obj.GetComponent<T>();
                    if (_instance == null)
                    {
                        _instance = obj.AddComponent<T>();
                    }
                }
            }
        }

        /// <summary>Releases this object and the object's resources.</summary>
        public static void Release()
        {
            lock (_lock)
            {
                if (_instance != null)
                {
                    // dispose and destroy the instance, then reset it so that it is not released again.
                    _instance.Dispose();

                    GameObject gameObject = _instance.gameObject;

                    Destroy(_instance);
                    _instance = null;

                    // if there are no monobehaviors other than this one on the gameobject, we need to delete the gameobject
                    if (gameObject.GetComponents<UnityEngine.MonoBehaviour>().Length == 0)
                    {
                        Destroy(gameObject);
                    }
                }
            }
        }

        /// <summary>Unity's Awake function, called when the script is started.</summary>
        protected virtual void Awake()
        {
            
        }

        /// <summary>Releases the resources used by this object.</summary>
        public virtual void Dispose()
        {

        }

        /// <summary>Grab point for deleting this object when we quit out of the game (if we are the only ones using it)</summary>
        protected virtual void OnApplicationQuit()
        {
            // Releasing on quit disposes the singleton before shutdown; later access to Instance
            // would create a new one.
            Release();
        }
    }
}
