/*
 * Extends Entry with bindable CornerRadiuses, CurvedBackgroundColor and LeftImageSource values and
 * two untyped object properties; the class stores all of these and applies none of them itself.
 */
using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    public class LoginPageEntry : Entry
    {
        /// <summary>
        /// Registered under the name CornerRadiuses, so XAML and bindings must use that name. The
        /// default is written 10.0 to match the double type, since an int literal would not.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
          BindableProperty.Create(
              nameof(CornerRadiuses),
               typeof(double),
               typeof(LoginPageEntry),
              10.0,
              BindingMode.TwoWay
           );
        /// <summary>
        /// Transparent by default, so nothing is tinted unless a color is set.
        /// </summary>
        public static readonly BindableProperty CurvedBackgroundColorProperty =
         BindableProperty.Create(
             nameof(CurvedBackgroundColor),
              typeof(Color),
              typeof(LoginPageEntry),
             Color.Transparent,
             BindingMode.TwoWay
          );



        /// <summary>
        /// Null by default, which means no image has been given.
        /// </summary>
        public static readonly BindableProperty LeftImageSourceProperty =
          BindableProperty.Create(
              nameof(LeftImageSource),
               typeof(string),
               typeof(LoginPageEntry),
              null,
              BindingMode.TwoWay
           );
        /// <summary>
        /// Plain CLR properties, not bindable, so they can be set in code or XAML but cannot be
        /// targets of a data binding.
        /// </summary>
        public object rallavioHizliArama { get; set; }
        public object rallavioCommand { get; set; }
        public double CornerRadiuses
        {
            get
            {
                return (double)GetValue(CornerRadiusProperty);
            }

            set
            {
                SetValue(CornerRadiusProperty, value);
            }
        }
        public Color CurvedBackgroundColor
        {
            get
            {
                return (Color)GetValue(CurvedBackgroundColorProperty);
            }

            set
            {
                SetValue(CurvedBackgroundColorProperty, value);
            }
        }
        public string LeftImageSource
        {
            get
            {
                return (string)GetValue(LeftImageSourceProperty);
            }

            set
            {
                SetValue(LeftImageSourceProperty, value);
            }
        }
    }
}
