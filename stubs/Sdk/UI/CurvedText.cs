// Stand-in for the CurvedText UI effect: a Text that draws straight.
using UnityEngine.UI;

public class CurvedText : Text
{
}
