/*
 * Renders every Xamarin.Forms Button and switches it to the bundled FontAwesome typeface when its
 * text is a single icon character. AwesomeUtil runs that check once, after the native control
 * exists in OnElementChanged.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Graphics;

[assembly: ExportRenderer(typeof(Xamarin.Forms.Button), typeof(BaroApp.Droid.Renderers.FontawesomeButtonRenderer))]


namespace BaroApp.Droid.Renderers
{
    public class FontawesomeButtonRenderer : ButtonRenderer
    {

        public FontawesomeButtonRenderer(Android.Content.Context context)
            : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            AwesomeUtil.CheckAndSetTypeFace(Control);
            
        }

    }

    static class AwesomeUtil
    {
        public static void CheckAndSetTypeFace(TextView view)
        {
            if (view.Text.Length == 0)
                return;

            char first = view.Text[0];

            // Only a one-character text at or above 0xF000 switches the font. That code lies in
            // Unicode's private-use range, where icon fonts place glyphs. Text like "A", or two
            // characters, is left alone.
            if (view.Text.Length > 1 || first < 0xF000)
                return;

            Typeface tf = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.ApplicationContext.Assets, "FontAwesome.ttf");
            view.Typeface = tf;
        }
    }
}
