// Stand-in of the Android device's API (Mono.Android): only the types and members the app's
// Android head calls. There is no real device: views keep their state in fields, the keyboard,
// the phone's id and the screen metrics are plain values, and images are known by their size.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigChanges { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        readonly Android.Views.Window window = new Android.Views.Window();

        /// <summary>
        /// The view holding the focus, whose window the keyboard is open for; null when no
        /// field is focused.
        /// </summary>
        public Android.Views.View CurrentFocus { get; internal set; }

        public Android.Views.Window Window => window;

        public Activity()
        {
            window.Activity = this;
        }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// With nothing left to go back to, the activity ends: the app leaves the screen.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
            Console.WriteLine("[phone] app closed");
        }

        public bool IsFinishing { get; private set; }
    }
}

namespace Android.AccessibilityServices
{
    public abstract class AccessibilityService : Android.Content.Context
    {
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string InputMethodService = "input_method";

        /// <summary>
        /// Gives back this same context, whereas on Android an activity's application context is
        /// the application object, not the activity.
        /// </summary>
        public virtual Context ApplicationContext => this;

        public Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        /// <summary>
        /// Only the input method service is there.
        /// </summary>
        public object GetSystemService(string name)
        {
            // Any name but input_method gives null here, whereas Android also hands back its other
            // system services, such as the window manager; each call here makes a new manager,
            // bound to this context if it is an activity and to null otherwise.
            return name == InputMethodService ? new Android.Views.InputMethods.InputMethodManager(this as Android.App.Activity) : null;
        }
    }

    public class ContentResolver
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
    }

    public class ColorStateList
    {
        public Android.Graphics.Color DefaultColor { get; private set; }

        public static ColorStateList ValueOf(Android.Graphics.Color color)
        {
            return new ColorStateList { DefaultColor = color };
        }
    }

    /// <summary>
    /// The screen of a common phone: 1080 x 1920 pixels at density 3.
    /// </summary>
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics
        {
            WidthPixels = 1080,
            HeightPixels = 1920,
            Density = 3f,
            Xdpi = 480f,
            Ydpi = 480f
        };
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public interface IBinder
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always P (28) in this stub, whereas on a device it is the API level of the system
            /// the app runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// The phone's id is made once and kept in the device's folder (BARO_DEVICE_DIR, else
            /// the user's local application data), as a phone keeps it.
            /// </summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                // Any setting other than android_id gives null in this stub, while Android returns
                // the stored value of its other secure settings.
                if (name != AndroidId)
                    return null;
                var folder = Environment.GetEnvironmentVariable("BARO_DEVICE_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BaroApp");
                Directory.CreateDirectory(folder);
                var path = Path.Combine(folder, "android_id");
                if (!File.Exists(path))
                    File.WriteAllText(path, Guid.NewGuid().ToString("N").Substring(0, 16));
                return File.ReadAllText(path);
            }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub, whereas Xamarin.Android's method updates the resource ids
        /// held by the app's Resource classes.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text)
        {
            Text = text;
        }

        public IEnumerable<char> Text { get; }
    }
}

namespace Android.Views
{
    public class View
    {
        class WindowBinder : Android.OS.IBinder
        {
        }

        internal Window AttachedWindow;

        /// <summary>
        /// Each view here has a token of its own, whereas on Android every view attached to a
        /// window shares that window's token and a view not attached has none; so here the keyboard
        /// closes only for the focused view's own token.
        /// </summary>
        public Android.OS.IBinder WindowToken { get; } = new WindowBinder();

        public int Width { get; set; }

        public Android.Graphics.Drawables.Drawable Background { get; set; } = new Android.Graphics.Drawables.Drawable();

        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }

        public bool IsFocused => AttachedWindow?.Activity?.CurrentFocus == this;

        /// <summary>
        /// Clears the focus held by this view or, for the decor view, by any view of the window.
        /// </summary>
        public void ClearFocus()
        {
            var activity = AttachedWindow?.Activity;
            if (activity != null && (activity.CurrentFocus == this || AttachedWindow.DecorView == this))
                activity.CurrentFocus = null;
        }
    }

    public class Window
    {
        internal Android.App.Activity Activity;

        public View DecorView { get; }

        public Window()
        {
            DecorView = new View { AttachedWindow = this };
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public class InputMethodManager
    {
        readonly Android.App.Activity activity;

        internal InputMethodManager(Android.App.Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// The keyboard is open while a view has the focus; it closes for that view's window
        /// token and stays as it is for any other, as on a phone.
        /// </summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            // The flags are ignored here, whereas Android may leave the keyboard open under
            // ImplicitOnly or NotAlways, depending on how the keyboard was opened.
            if (windowToken == null || activity?.CurrentFocus?.WindowToken != windowToken || KeyboardHidden)
                return false;
            KeyboardHidden = true;
            Console.WriteLine("[phone] keyboard hidden");
            return true;
        }

        internal static bool KeyboardHidden = true;
    }
}

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        string text = string.Empty;

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text));
            }
        }

        public Android.Graphics.Typeface Typeface { get; set; } = Android.Graphics.Typeface.Default;

        public Android.Graphics.Color CurrentTextColor { get; private set; }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Nothing in this stub raises EditorAction, whereas Android raises it when the keyboard's
        /// action key is pressed in the field.
        /// </summary>
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetTextColor(Android.Graphics.Color color)
        {
            CurrentTextColor = color;
        }

        public class EditorActionEventArgs : EventArgs
        {
        }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b, int a = 255)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public static Color Transparent => new Color(0, 0, 0, 0);

        /// <summary>
        /// Reads "#RRGGBB" or "#AARRGGBB".
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            // Only the hex forms are read here: a color name such as red, which Android accepts,
            // makes Convert.ToInt32 throw a FormatException in this stub.
            var hex = colorString.TrimStart('#');
            int value = Convert.ToInt32(hex, 16);
            int a = hex.Length == 8 ? (value >> 24) & 0xFF : 255;
            return new Color((value >> 16) & 0xFF, (value >> 8) & 0xFF, value & 0xFF, a);
        }
    }

    public class PorterDuff
    {
        public enum Mode
        {
            SrcAtop = 9
        }
    }

    public class Typeface
    {
        Typeface(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static Typeface Default { get; } = new Typeface("sans-serif");

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            return new Typeface(path);
        }
    }

    public class Paint
    {
        public enum Style
        {
            Fill = 0,
            Stroke = 1
        }

        public Color Color { get; set; }

        public Style PaintStyle { get; private set; }

        public void SetStyle(Style style)
        {
            PaintStyle = style;
        }
    }

    /// <summary>
    /// An image known by its size only: there is no screen to draw it on. Compress writes a
    /// blank PNG of that size.
    /// </summary>
    public class Bitmap
    {
        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsRecycled { get; private set; }

        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (src.IsRecycled)
                throw new InvalidOperationException("Can't call getPixels() on a recycled bitmap");
            // As on Android, scaling to the bitmap's own size hands back the same bitmap.
            if (src.Width == dstWidth && src.Height == dstHeight)
                return src;
            return new Bitmap(dstWidth, dstHeight);
        }

        public void Recycle()
        {
            IsRecycled = true;
        }

        /// <summary>
        /// Format and quality are ignored: a Jpeg request still writes PNG bytes here, whereas
        /// Android writes a JPEG at the given quality.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (IsRecycled)
                throw new InvalidOperationException("Can't compress a recycled bitmap");
            var row = new byte[1 + Width * 3];
            using (var raw = new MemoryStream())
            {
                using (var zlib = new ZLibStream(raw, CompressionLevel.Fastest, true))
                {
                    for (int y = 0; y < Height; y++)
                        zlib.Write(row, 0, row.Length);
                }
                var ihdr = new byte[13];
                WriteBigEndian(ihdr, 0, Width);
                WriteBigEndian(ihdr, 4, Height);
                ihdr[8] = 8;
                ihdr[9] = 2;
                stream.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                WriteChunk(stream, "IHDR", ihdr);
                WriteChunk(stream, "IDAT", raw.ToArray());
                WriteChunk(stream, "IEND", new byte[0]);
            }
            return true;
        }

        static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var header = new byte[8];
            WriteBigEndian(header, 0, data.Length);
            for (int i = 0; i < 4; i++)
                header[4 + i] = (byte)type[i];
            stream.Write(header, 0, 8);
            stream.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (var b in new ArraySegment<byte>(header, 4, 4))
                crc = Crc(crc, b);
            foreach (var b in data)
                crc = Crc(crc, b);
            var tail = new byte[4];
            WriteBigEndian(tail, 0, (int)~crc);
            stream.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte b)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            return crc;
        }

        static void WriteBigEndian(byte[] array, int offset, int value)
        {
            array[offset] = (byte)(value >> 24);
            array[offset + 1] = (byte)(value >> 16);
            array[offset + 2] = (byte)(value >> 8);
            array[offset + 3] = (byte)value;
        }
    }

    /// <summary>
    /// Reads the size of a PNG or JPEG image; anything else decodes to null, as on a phone.
    /// </summary>
    public static class BitmapFactory
    {
        public class Options
        {
            public bool InPurgeable { get; set; }
        }

        /// <summary>
        /// GIF, WebP and BMP data also give null in this stub, although Android decodes them.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            var d = new ArraySegment<byte>(data, offset, length);
            if (d.Count > 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
                return new Bitmap(ReadBigEndian(d, 16), ReadBigEndian(d, 20));
            if (d.Count > 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Count && d[i] == 0xFF)
                {
                    byte marker = d[i + 1];
                    int segment = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                        return new Bitmap((d[i + 7] << 8) | d[i + 8], (d[i + 5] << 8) | d[i + 6]);
                    i += 2 + segment;
                }
            }
            return null;
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
                return null;
            var data = File.ReadAllBytes(pathName);
            return DecodeByteArray(data, 0, data.Length, opts);
        }

        static int ReadBigEndian(ArraySegment<byte> d, int offset)
        {
            return (d[offset] << 24) | (d[offset + 1] << 16) | (d[offset + 2] << 8) | d[offset + 3];
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        public Android.Graphics.Color? ColorFilter { get; private set; }

        public void SetColorFilter(Android.Graphics.Color color, Android.Graphics.PorterDuff.Mode mode)
        {
            ColorFilter = color;
        }
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shapes.Shape shape)
        {
            Shape = shape;
        }

        public Shapes.Shape Shape { get; }

        public Android.Graphics.Paint Paint { get; } = new Android.Graphics.Paint();
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape
    {
    }

    public class RectShape : Shape
    {
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
        public int TextZoom { get; set; } = 100;
    }

    public class WebViewClient
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    /// <summary>
    /// There is no renderer: a page's content height is estimated from its text, 20 pixels a
    /// line of 40 characters. A page finishes loading after the call that loads it, as on a phone.
    /// </summary>
    public class WebView : Android.Views.View
    {
        WebViewClient client = new WebViewClient();

        public WebSettings Settings { get; } = new WebSettings();

        public int ContentHeight { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client;
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            var text = System.Text.RegularExpressions.Regex.Replace(data ?? string.Empty, "<[^>]*>", string.Empty);
            ContentHeight = (text.Length / 40 + 1) * 20;
            System.Threading.SynchronizationContext.Current.Post(_ => client.OnPageFinished(this, baseUrl), null);
        }
    }
}

namespace Java.IO
{
    public class IOException : Exception
    {
    }
}
