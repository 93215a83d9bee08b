/*
 * Android renderer for CustomDatePicker that shows the element's placeholder until a date is
 * needed and hides the native field's background. When the text becomes the placeholder, the
 * TextChanged handler swaps in today's date. When focus changes, the text is reparsed as
 * dd.MM.yyyy and rewritten, falling back to today's date. The element is kept in dtPicker for both
 * handlers.
 */
using Android.Content;
using Android.Text;
using Android.Views.InputMethods;
using RALLAVIO.Elements;
using System;
using System.ComponentModel;
using System.Globalization;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomDatePicker), typeof(BaroApp.Droid.Renderers.CustomDatePickerRenderer))]

namespace BaroApp.Droid.Renderers
{
    

    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        public CustomDatePicker dtPicker;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
                return;


            dtPicker =  e.NewElement as CustomDatePicker;

            if(!string.IsNullOrWhiteSpace(dtPicker.Placeholder))
            {
                Control.Text = dtPicker.Placeholder;
            }


            // Subscribed only after the placeholder is set, so that first assignment does not
            // trigger the swap to today's date.
            Control.TextChanged += (sender, arg) => ad(sender,arg);

            Control.EditorAction += (sender, arg) => {
            };



            // Lollipop and later tint the background transparent, while older versions apply a
            // transparent color filter; both hide the native edit background.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                Control.BackgroundTintList = ColorStateList.ValueOf(Android.Graphics.Color.Transparent);
            else
                Control.Background.SetColorFilter(Android.Graphics.Color.Transparent, PorterDuff.Mode.SrcAtop);
        }

        private void ad(object sender, Android.Text.TextChangedEventArgs arg)
        {
            if (arg.Text.ToString() == dtPicker.Placeholder)
            {
                Control.Text = DateTime.Now.ToString("dd.MM.yyyy");
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Control == null)
                return;

            // Runs on every focus change, both gaining and losing focus.
            if (e.PropertyName.ToString().Equals("IsFocused"))
            {
                DateTime date1;

                // Text that parses as dd.MM.yyyy is kept, and anything else, including the
                // placeholder, becomes today's date.
                if (DateTime.TryParseExact(Control.Text, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out date1))
                {
                    Control.Text = date1.ToString("dd.MM.yyy");

                    Control.SetTextColor(Android.Graphics.Color.ParseColor("#565656"));
                }
                else
                {
                    Control.Text = DateTime.Now.ToString("dd.MM.yyyy");

                    Control.SetTextColor(Android.Graphics.Color.ParseColor("#565656"));
                }
            }
        }
    }
}
