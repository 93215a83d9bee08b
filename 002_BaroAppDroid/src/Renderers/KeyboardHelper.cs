/*
 * Hides the soft keyboard for shared code through the dependency service, using the current Forms
 * context when it is an Activity.
 */
using RALLAVIO.Help;
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using Xamarin.Forms;

[assembly: Dependency(typeof(BaroApp.Droid.Renderers.KeyboardHelper))]

namespace BaroApp.Droid.Renderers
{
    public class KeyboardHelper :IKeyboardHelper
    {
        public void HideKeyboard()
        {
            var context = Xamarin.Forms.Forms.Context;
            var inputMethodManager = context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            // Without an input manager or an Activity context, nothing happens.
            if (inputMethodManager != null && context is Activity)
            {
                var activity = context as Activity;
                var token = activity.CurrentFocus?.WindowToken;
                inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);

                // Clearing focus afterwards stops the edited field from keeping focus once the
                // keyboard is down.
                activity.Window.DecorView.ClearFocus();
            }
        }
    }
    
}
