using RALLAVIO.DevicesManager.RallavioCore;
using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    /// <summary>
    /// TimePicker that can announce completion through RallavioMessagingCenter.
    /// </summary>
    public class CustomTimePicker : TimePicker, IEntryController
    {
        public static readonly BindableProperty EnterTextProperty = BindableProperty.Create(propertyName: "Placeholder", returnType: typeof(string), declaringType: typeof(CustomTimePicker), defaultValue: null);
        public string Placeholder { get; set; }
        /// <summary>
        /// Backing property for rallavioComplatedType. It defaults to empty, so SendCompleted does
        /// nothing until it is set.
        /// </summary>
        public static readonly BindableProperty donebuttontextproperty = BindableProperty.Create(
                propertyName: "rallavioComplatedType",
                returnType: typeof(string),
                declaringType: typeof(CustomTimePicker),
                defaultValue: string.Empty);
        public string rallavioComplatedType
        {
            get { return (string)GetValue(donebuttontextproperty); }
            set { SetValue(donebuttontextproperty, value); }
        }

        public object rallavioCommand { get; set; }

        /// <summary>
        /// Sends only when the value is exactly "ileri". The text of rallavioCommand, or null, goes to
        /// RallavioSend together with "pcker".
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
