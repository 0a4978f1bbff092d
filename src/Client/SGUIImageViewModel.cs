/*
 * A model for an image view, with no fields beyond the base view model.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUIImageViewModel : SGUIViewModel<SGUIImageViewModel>
    {
    }
}
