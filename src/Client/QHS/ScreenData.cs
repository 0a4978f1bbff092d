// Stand-in for the screen data the popup reads: holds the bundle of the screen created last.
using System.Collections.Generic;

namespace RENNOTIA.Client.QHS
{
    public static class ScreenData
    {
        public static Dictionary<string, object> Bundle { get; set; } = new Dictionary<string, object>();
    }
}
