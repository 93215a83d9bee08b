/*
 * The side an image sits on: Left or Right.
 */
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALLAVIO.Elements
{
    public enum ImageAlignment
    {
        Left, Right
    }
}
