using RALLAVIO.DevicesManager.RallavioCore;
using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    /// <summary>
    /// DatePicker with a placeholder that can announce completion through RallavioMessagingCenter,
    /// in the same way as CustomTimePicker.
    /// </summary>
    public class CustomDatePicker : DatePicker
    {
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(propertyName: "Placeholder", returnType: typeof(string), declaringType: typeof(CustomDatePicker), defaultValue: null);

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        /// <summary>
        /// Backing property for rallavioComplatedType. It defaults to empty, so SendCompleted does
        /// nothing until it is set.
        /// </summary>
        public static readonly BindableProperty donebuttontextproperty = BindableProperty.Create(
                propertyName: "rallavioComplatedType",
                returnType: typeof(string),
                declaringType: typeof(CustomDatePicker),
                defaultValue: string.Empty);

        public string rallavioComplatedType
        {
            get { return (string)GetValue(donebuttontextproperty); }
            set { SetValue(donebuttontextproperty, value); }
        }

        public object rallavioCommand { get; set; }

        /// <summary>
        /// Sends only when the value is exactly "ileri", with the text of rallavioCommand as the
        /// message under "pcker".
        /// </summary>
        public void SendCompleted()
        {
            if (!string.IsNullOrWhiteSpace(rallavioComplatedType) && rallavioComplatedType.Equals("ileri"))
            {
                new RallavioMessagingCenter().RallavioSend(rallavioCommand?.ToString(), "pcker");
            }
        }
    }
}
