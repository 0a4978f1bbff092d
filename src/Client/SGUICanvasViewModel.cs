/*
 * A model for a canvas view, with no fields beyond the base view model.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    [JsonObject(MemberSerialization.OptIn)]
    public class SGUICanvasViewModel : SGUIViewModel<SGUICanvasViewModel>
    {
    }
}
