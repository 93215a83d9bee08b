/*
 * Bar style choices, plus flags naming the platforms that get a bar background; Both is Android
 * plus iOS.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALLAVIO.Elements
{
    public enum BarStyle
    {
        Default = 1,
        Black = 2
    }

    [Flags]
    public enum BarBackgroundApplyTo
    {
        None = 1,
        Android = 2,
        iOS = 4,
        Both = 6
    }
}
