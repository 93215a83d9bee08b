using Xamarin.Forms;

namespace BaroApp.Elements
{
    /// <summary>
    /// WebView with two zoom levels in percent; the Android renderer keeps them equal and applies
    /// them as the text zoom.
    /// </summary>
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty ZoomInLevelProperty = BindableProperty.Create(nameof(ZoomInLevel), typeof(int), typeof(CustomWebView), 100);
        public static readonly BindableProperty ZoomOutLevelProperty = BindableProperty.Create(nameof(ZoomOutLevel), typeof(int), typeof(CustomWebView), 100);

        public int ZoomInLevel
        {
            get { return (int)GetValue(ZoomInLevelProperty); }
            set { SetValue(ZoomInLevelProperty, value); }
        }

        public int ZoomOutLevel
        {
            get { return (int)GetValue(ZoomOutLevelProperty); }
            set { SetValue(ZoomOutLevelProperty, value); }
        }
    }
}
