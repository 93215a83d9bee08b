/*
 * Lets Android code raise a back-page request that reaches every handler subscribed to the static
 * pageBackEvent.
 */
using Android.AccessibilityServices;
using Android.Content;
using Xamarin.Forms;
using static BaroApp.Droid.MainActivity;

namespace BaroApp.Droid.DevicesManager
{
    public class AndroidBasePageBackManager
    {
        public static event TestDelegate pageBackEvent;

        public void sayfaGeriAndroid()
        {
            pageBackEvent();
        }
    }
}
