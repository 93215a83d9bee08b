/*
 * Android renderer for RallavioEntry that replaces the native text field's background with a gray
 * rectangular outline. The outline is built and applied in OnElementChanged, only once the native
 * control exists.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using BaroApp.Droid.DevicesManager;
using Android.Views;
using Android.Runtime;
using Android.Views.InputMethods;
using Android.Content;
using BaroApp.Elements;

[assembly: ExportRenderer(typeof(RallavioEntry), typeof(BaroApp.Droid.Renderers.RallavioEntryRenderer))]

namespace BaroApp.Droid.Renderers
{
    public class RallavioEntryRenderer : Xamarin.Forms.Platform.Android.EntryRenderer
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">Context</param>
        public RallavioEntryRenderer(Android.Content.Context context) : base(context)
        {
            AutoPackage = false;
        }

        /// <summary>
        /// On Element Changed Event
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {

                Xamarin.Forms.Platform.Android.FormsEditText ct = Control;

                // Stroke style paints only the rectangle's border, so the field's interior stays
                // unfilled and the text remains visible.
                var shape = new Android.Graphics.Drawables.ShapeDrawable(new Android.Graphics.Drawables.Shapes.RectShape());
                shape.Paint.Color = Xamarin.Forms.Color.Gray.ToAndroid();
                shape.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);

                // Assigning a new background replaces the native field's default appearance
                // entirely.
                ct.Background = shape;
            }
        }
    }
}
