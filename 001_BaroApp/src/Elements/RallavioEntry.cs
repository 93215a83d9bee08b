/*
 * An Entry subclass that adds nothing to the base control.
 */
using Xamarin.Forms;

namespace BaroApp.Elements
{
    public class RallavioEntry : Entry
    {
        public RallavioEntry()
        {
        }
    }
}
