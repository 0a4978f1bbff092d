/*
 * Adds a progress value to the view model. The generic form can be subclassed, and the sealed form
 * is the plain model.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIProgressViewModel<T> : SGUIViewModel<T> where T : SGUIProgressViewModel<T>
    {
        private float m_progress;

        [JsonProperty( "progress" )]
        public float Progress
        {
            get { return m_progress; }
            set
            {
                // This is an exact float comparison, so any difference, however small, marks the
                // model updated.
                if (value != Progress)
                {
                    m_progress = value;
                    Updated();
                }
            }
        }
    }

    /// <summary>
    /// Closes the generic type over itself so that it can be used directly.
    /// </summary>
    [JsonObject( MemberSerialization.OptIn )]
    public sealed class SGUIProgressViewModel : SGUIProgressViewModel<SGUIProgressViewModel>
    {
    }
}
