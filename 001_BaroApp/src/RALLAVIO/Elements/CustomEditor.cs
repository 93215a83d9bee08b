using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    /// <summary>
    /// Editor subtype for the message page; it behaves exactly like Editor.
    /// </summary>
    public class CustomEditor : Editor
    {
    }
}
