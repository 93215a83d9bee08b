/*
 * Android renderer for CustomWebView that sizes the Forms element to its loaded page and mirrors
 * its zoom levels into the native text zoom. OnElementChanged records the element and native view
 * and installs ExtendedWebViewClient on first attachment. That client reads the renderer's current
 * element each time a page finishes. A change to either zoom level sets TextZoom and copies the
 * value into the other level.
 */
using Android.Webkit;
using BaroApp.Elements;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomWebView), typeof(BaroApp.Droid.Renderers.CustomWebViewRenderer))]

namespace BaroApp.Droid.Renderers
{
    public class CustomWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// The element from this renderer's most recent OnElementChanged; the renderer's own
        /// client reads it.
        /// </summary>
        CustomWebView _xwebView;
        Android.Webkit.WebView _webView;

        private class ExtendedWebViewClient : WebViewClient
        {
            readonly CustomWebViewRenderer renderer;

            public ExtendedWebViewClient(CustomWebViewRenderer renderer)
            {
                this.renderer = renderer;
            }

            public override async void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                var _xwebView = renderer._xwebView;
                if (_xwebView != null)
                {
                    var count = 10;

                    // Polls up to ten times at 100 ms, about one second, until layout reports a
                    // non-zero ContentHeight. After that the height is applied even if it is still
                    // zero.
                    while (view.ContentHeight == 0 && count-- > 0)
                    {
                        await Task.Delay(100);  
                    }

                    // ContentHeight is already in device-independent units; Width is in pixels.
                    _xwebView.HeightRequest = view.ContentHeight;
                    _xwebView.WidthRequest = Xamarin.Forms.Forms.Context.FromPixels(view.Width);
                }

                base.OnPageFinished(view, url);
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            _xwebView = e.NewElement as CustomWebView;
            _webView = Control;

            // Only on first attachment, with no previous element, so a reused renderer keeps a
            // single client.
            if (e.OldElement == null)
            {
                _webView.SetWebViewClient(new ExtendedWebViewClient(this));
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Control != null)
            {
                // Zoom controls are switched on for every property change, not only the zoom ones.
                Control.Settings.BuiltInZoomControls = true;
                Control.Settings.DisplayZoomControls = true;
            }
            var defaultView = Element as CustomWebView;

            if (e.PropertyName == "ZoomInLevel")
            {
                // All three values end equal; for example, ZoomInLevel 150 sets both TextZoom and
                // ZoomOutLevel to 150.
                defaultView.ZoomOutLevel = Control.Settings.TextZoom = defaultView.ZoomInLevel;
            }
            else if (e.PropertyName == "ZoomOutLevel")
            {
                defaultView.ZoomInLevel = Control.Settings.TextZoom = defaultView.ZoomOutLevel;
            }
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
