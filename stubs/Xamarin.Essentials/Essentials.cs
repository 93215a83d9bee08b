// Stand-in for the device's part of Xamarin.Essentials (the served 1.8.1 throws
// NotImplementedInReferenceAssemblyException off a device): only the members the app calls.
// Stored values are kept in files in the device's folder (BARO_DEVICE_DIR, else the user's local
// application data), so they survive a restart of the app as on a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(object activity, object bundle)
        {
        }
    }

    public static class Preferences
    {
        static readonly DeviceStore store = new DeviceStore("preferences.json");

        public static bool Get(string key, bool defaultValue)
        {
            var value = store.Get(key);
            return value == null ? defaultValue : bool.Parse(value);
        }

        public static void Set(string key, bool value)
        {
            store.Set(key, value.ToString());
        }
    }

    public static class SecureStorage
    {
        static readonly DeviceStore store = new DeviceStore("securestorage.json");

        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(store.Get(key));
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            store.Set(key, value);
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Text { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// There is no share sheet, so the request is printed as what the phone was asked to do.
    /// </summary>
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine("[phone] share \"" + request.Title + "\": " + request.Text);
            return Task.CompletedTask;
        }
    }

    class DeviceStore
    {
        readonly string fileName;

        public DeviceStore(string fileName)
        {
            this.fileName = fileName;
        }

        string FilePath
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("BARO_DEVICE_DIR");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BaroApp");
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, fileName);
            }
        }

        Dictionary<string, string> Read()
        {
            var path = FilePath;
            return File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public string Get(string key)
        {
            lock (this)
            {
                return Read().TryGetValue(key, out var value) ? value : null;
            }
        }

        public void Set(string key, string value)
        {
            lock (this)
            {
                var values = Read();
                values[key] = value;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }
    }
}
