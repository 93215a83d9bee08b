// Stand-in for the Xam.Plugins.Messaging package (not served by NuGet here): the phone's dialer
// and SMS sender. There is no phone, so each request is printed as what the phone was asked to do.
using System;

namespace Plugin.Messaging
{
    public interface IPhoneCallTask
    {
        bool CanMakePhoneCall { get; }
        void MakePhoneCall(string number, string name = null);
    }

    public interface ISmsTask
    {
        bool CanSendSms { get; }
        void SendSms(string recipient = null, string message = null);
    }

    public interface IMessaging
    {
        IPhoneCallTask PhoneDialer { get; }
        ISmsTask SmsMessenger { get; }
    }

    public static class CrossMessaging
    {
        public static IMessaging Current { get; } = new Messaging();

        class Messaging : IMessaging, IPhoneCallTask, ISmsTask
        {
            public IPhoneCallTask PhoneDialer => this;
            public ISmsTask SmsMessenger => this;
            public bool CanMakePhoneCall => true;
            public bool CanSendSms => true;

            public void MakePhoneCall(string number, string name = null)
            {
                if (string.IsNullOrWhiteSpace(number))
                    throw new ArgumentNullException(nameof(number));
                Console.WriteLine("[phone] call " + number);
            }

            public void SendSms(string recipient = null, string message = null)
            {
                Console.WriteLine("[phone] sms to " + recipient + ": " + message);
            }
        }
    }
}
