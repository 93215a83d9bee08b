using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    /// <summary>
    /// Frame subtype used by the list and popup templates; it behaves exactly like Frame.
    /// </summary>
    public class RallavioFrame : Frame
    {
    }
}
