/*
 * Holds the texture for a raw image view, and marks the model updated when it changes.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIRawImageViewModel : SGUIViewModel<SGUIRawImageViewModel>
    {
        private Texture m_texture;

        [JsonProperty("Texture")]
        public Texture Texture
        {
            get { return m_texture; }
            set
            {
                // Only a different texture counts as a change. Assigning the same texture again
                // does nothing.
                if (value != Texture)
                {
                    m_texture = value;
                    Updated();
                }
            }
        }
    }
}
