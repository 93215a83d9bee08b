/*
 * Adds a bindable SelectedBackgroundColor to ViewCell, defaulting to Color.Default; the class only
 * stores the value and draws nothing itself.
 */
using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    public class CustomViewCell : ViewCell
    {

        /// <summary>
        /// Two-way by default, so a binding on this property can also write the color back to its
        /// source.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(
                nameof(SelectedBackgroundColor),
                 typeof(Color),
                 typeof(CustomViewCell),
                Color.Default,
                BindingMode.TwoWay
             );

        public Color SelectedBackgroundColor
        {
            get
            {
                return (Color)GetValue(SelectedBackgroundColorProperty);
            }

            set
            {
                SetValue(SelectedBackgroundColorProperty, value);
            }
        }
    }
}
