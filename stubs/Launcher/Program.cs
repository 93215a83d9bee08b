// The device's part (a stand-in of the phone): it starts the app's launcher activity as Android
// does, shows each screen as text and takes typed touches. Commands, one per line:
//   tap TEXT          the first element, list row, toolbar item, alert button or menu item showing TEXT
//   set NAME VALUE    an Entry/Editor's text, a Picker's item, a DatePicker's date (dd.MM.yyyy), a Switch (on/off)
//   back              the back button
//   quit
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace Launcher
{
    public static class Program
    {
        public static int Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            Console.InputEncoding = Encoding.UTF8;
            // A phone set to Turkish.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("tr-TR");

            var mainThread = new MainThread();
            var activity = StartLauncherActivity();
            var screen = new Screen(activity);
            while (true)
            {
                mainThread.RunUntilIdle();
                Console.Write(screen.Draw());
                Console.Write("> ");
                var command = Console.ReadLine();
                if (command == null || command.Trim() == "quit")
                    return 0;
                Console.WriteLine(screen.Do(command.Trim()));
                if (activity.IsFinishing)
                    return 0;
            }
        }

        /// <summary>
        /// Finds the activity marked MainLauncher among the app's assemblies, creates it and calls
        /// its OnCreate.
        /// </summary>
        static Activity StartLauncherActivity()
        {
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (Exception e) when (e is BadImageFormatException || e is FileLoadException)
                {
                    continue;
                }
                Type type;
                try
                {
                    type = assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }
                if (type != null)
                {
                    var activity = (Activity)Activator.CreateInstance(type);
                    typeof(Activity).GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(activity, new object[] { null });
                    return activity;
                }
            }
            throw new InvalidOperationException("No activity is marked MainLauncher.");
        }
    }
}
