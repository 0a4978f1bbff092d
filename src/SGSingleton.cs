using System;
using System.Runtime.Serialization;

/// <summary>
/// Base class singleton for static, non-monobehaviour classes.
/// See: http://wiki.unity3d.com/index.php?title=Singleton
/// </summary>
namespace RENNOTIA
{
    /// <summary>
    /// Base non-monobehaviour singleton.
    /// </summary>
    public class SGSingleton<T> : IDisposable
        where T : SGSingleton<T>
    {
        /// <summary>Denotes whether or not this object can be constructed.</summary>
        private static int _isValidInstatiation;

        /// <summary>Instance variable.</summary>
        protected static T _instance;

        /// <summary>Creates a new SGSingleton object.</summary>
        /// <exception cref="SGException">Thrown when a RENNOTIA exception error condition occurs.</exception>
        protected SGSingleton()
        {
            // The constructor works only while CreateSingleton has raised the counter, so a direct
            // new throws.
            if (IsValidInstatiation <= 0)
            {
                throw new SGException("Unabled to instantiate type of \"" + typeof(T).Name + "\" as it is a Singleton. Please use \"" + typeof(T).Name + ".Instance\" instead.");
            }
        }

        /// <summary>The lock object.</summary>
        private static object _lock = new object();

        /// <summary>The lock object.</summary>
        private static object Lock
        {
            get
            {
                return _lock;
            }

            set
            {
                _lock = value;
            }
        }

        /// <summary>Denotes whether or not this object can be constructed.</summary>
        public static int IsValidInstatiation
        {
            get
            {
                return _isValidInstatiation;
            }
            set
            {
                _isValidInstatiation = value;
            }
        }

        /// <summary>Singletone instance getter.</summary>
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    CreateSingleton();
                }

                return _instance;
            }
        }

        /// <summary>The Singleton constructor needs to remain parameter-less.</summary>
        private static void CreateSingleton()
        {
            lock (Lock)
            {
                if (_instance == null)
                {
                    Type type = typeof(T);
                    // Only a parameterless constructor, public or not, is looked for; without one,
                    // the object is created with no constructor run at all.
                    if (type.GetConstructor(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, new Type[] { }, null) != null)
                    {
                        // CreateInstance, GetConstructor, InvokeMember use
                        // reflection on calls made by this method instead of IL,
                        // we want to avoid reflection for platforms like iOS.
                        // http://stackoverflow.com/questions/4732670/how-to-check-whether-a-c-sharp-class-has-a-parameterless-constructor
                        ++IsValidInstatiation;
                        // The counter is raised for this call alone so that the protected
                        // constructor check passes.
                        _instance = Activator.CreateInstance(type, true) as T;
                        // If the constructor throws, this decrement is skipped and the counter
                        // stays raised.
                        --IsValidInstatiation;
                    }
                    else
                    {
                        // Without a constructor call, field initialisers do not run, and the guard
                        // in the base constructor is bypassed as well.
                        _instance = FormatterServices.GetSafeUninitializedObject(type) as T;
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
                    // Dispose runs before the field is cleared, so the next Instance access
                    // creates a new object.
                    _instance.Dispose();
                    _instance = null;
                }
            }
        }

        /// <summary>Releases the resources used by this object.</summary>
        public virtual void Dispose()
        {

        }
    }

}
