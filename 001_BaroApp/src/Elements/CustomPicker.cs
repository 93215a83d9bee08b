/*
 * Extends the Xamarin.Forms Picker with bindable placeholder color, image and completion-type
 * properties. SendCompleted sends the text of rallavioCommand under the "pcker" key through
 * RallavioMessagingCenter, but only when the completion type is "ileri".
 */
using RALLAVIO.DevicesManager.RallavioCore;
using Xamarin.Forms;

namespace RALLAVIO.Elements
{   
    public class CustomPicker : Picker
    {
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(CustomPicker), Color.Default);
        public Color PlaceholderColor
        {
            get
            {
                return (Color)GetValue(PlaceholderColorProperty);
            }
            set
            {
                SetValue(PlaceholderColorProperty, value);
            }
        }

        public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(string), typeof(CustomPicker), string.Empty);
        public string Image
        {
            get
            {
                return (string)GetValue(ImageProperty);
            }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        /// <summary>
        /// Registered under the name rallavioComplatedType, which is the name bindings resolve, and
        /// defaults to an empty string.
        /// </summary>
        public static readonly BindableProperty donebuttontextproperty = BindableProperty.Create("rallavioComplatedType", typeof(string), typeof(CustomPicker), string.Empty);
        public string rallavioComplatedType
        {
            get
            {
                return (string)GetValue(donebuttontextproperty);
            }
            set
            {
                SetValue(donebuttontextproperty, value);
            }
        }
        /// <summary>
        /// This is a plain property, not a bindable one, so it cannot be the target of a data
        /// binding.
        /// </summary>
        public object rallavioCommand { get; set; }
        #region AARD
        /// <summary>
        /// The match is exact and case-sensitive, so "Ileri", an empty value or whitespace sends
        /// nothing.
        /// </summary>
        public void SendCompleted()
        {
            if (!string.IsNullOrWhiteSpace(rallavioComplatedType) && rallavioComplatedType.Equals("ileri"))
            {
                RallavioMessagingCenter messagingCenter = new RallavioMessagingCenter();
                // A null rallavioCommand sends null as the text.
                messagingCenter.RallavioSend(rallavioCommand?.ToString(), "pcker");
            }
        }
        #endregion
    }
}
