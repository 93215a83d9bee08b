/*
 * Extends the Xamarin.Forms Switch so each change raises CustomToggled, which says whether the
 * change came through IsCustomToggled or some other way. A change to IsToggled made any other way,
 * such as a tap, reaches Rallavio_Toggled through the base Toggled event and is reported with
 * IsUser true. Writes to IsCustomToggled, directly or through its two-way bindable property,
 * detach that handler, set IsToggled, report IsUser false and then reattach it. The color and
 * thumb image properties only store values; nothing in this class reads them.
 */
using System;
using Xamarin.Forms;

namespace RALLAVIO.Elements
{
    /// <summary>
    /// Value is the switch state after the change; IsUser is false only when the change came
    /// through IsCustomToggled.
    /// </summary>
    public class CustomToggledEventArgs : EventArgs
    {
        public CustomToggledEventArgs(bool value, bool isuser)
        {
            Value = value;
            IsUser = isuser;
        }
        public bool Value { get; private set; }
        public bool IsUser { get; private set; }
    }
    public class CustomSwitch : Switch
    {
        /// <summary>
        /// TwoWay by default, but the value lives in IsToggled; a value written through binding is
        /// handed to the property setter, which toggles the switch.
        /// </summary>
        public static readonly BindableProperty IsCustomToggledProperty =
          BindableProperty.Create(nameof(IsCustomToggled), typeof(bool), typeof(CustomSwitch), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((CustomSwitch)b).IsCustomToggled = (bool)n);

        public static readonly BindableProperty SwitchOffColorProperty =
          BindableProperty.Create(nameof(SwitchOffColor), typeof(Color), typeof(CustomSwitch), Color.Default, BindingMode.OneWay);

        public static readonly BindableProperty SwitchOnColorProperty =
          BindableProperty.Create(nameof(SwitchOnColor), typeof(Color), typeof(CustomSwitch), Color.Default, BindingMode.OneWay);


        public static readonly BindableProperty SwitchThumbColorProperty =
          BindableProperty.Create(nameof(SwitchThumbColor), typeof(Color), typeof(CustomSwitch), Color.Default, BindingMode.OneWay, null, null, null, null);

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly BindableProperty SwitchThumbImageProperty =
            BindableProperty.Create(nameof(SwitchThumbImage), typeof(string), typeof(CustomSwitch), string.Empty, BindingMode.OneWay, null, null, null, null);



        public bool IsCustomToggled
        {
            get { return IsToggled; }

            // Detaching first stops the base Toggled event from also raising CustomToggled with
            // IsUser true, so one write gives exactly one event. That event fires even when the
            // value is unchanged.
            set
            {
                Toggled -= Rallavio_Toggled;
                IsToggled = value;
                CustomToggled?.Invoke(this, new CustomToggledEventArgs(IsToggled, false));
                Toggled += Rallavio_Toggled;
            }
        }

        public event EventHandler<CustomToggledEventArgs> CustomToggled;
        void Rallavio_Toggled(object sender, ToggledEventArgs e)
        {
            CustomToggled?.Invoke(this, new CustomToggledEventArgs(IsToggled, true));
        }


        bool isUser { get; set; } = true;

        /// <summary>
        /// The handler attached here is the one the IsCustomToggled setter removes and restores
        /// around its write.
        /// </summary>
        public CustomSwitch()
        {
            Toggled += Rallavio_Toggled;
        }
        public string SwitchThumbImage
        {
            get { return (string)GetValue(SwitchThumbImageProperty); }
            set { SetValue(SwitchThumbImageProperty, value); }
        }

        public Color SwitchOnColor
        {
            get { return (Color)GetValue(SwitchOnColorProperty); }
            set { SetValue(SwitchOnColorProperty, value); }
        }

        public Color SwitchThumbColor
        {
            get { return (Color)GetValue(SwitchThumbColorProperty); }
            set { SetValue(SwitchThumbColorProperty, value); }
        }

        public Color SwitchOffColor
        {
            get { return (Color)GetValue(SwitchOffColorProperty); }
            set { SetValue(SwitchOffColorProperty, value); }
        }
    }
}
