using Xamarin.Forms;

namespace RALLAVIO.DevicesManager.RallavioCore

{
    public class RallavioMessagingCenter
    {
        /// <summary>
        /// Null or whitespace messages are dropped silently. Subscribers must use
        /// RallavioMessagingCenter as the sender type.
        /// </summary>
        public void RallavioSend(string gonderilenMesaj, string mesajAnahatari)
        {
            if (!string.IsNullOrWhiteSpace(gonderilenMesaj))
            {
                MessagingCenter.Send<RallavioMessagingCenter, string>(this, mesajAnahatari, gonderilenMesaj);
            }
        }
        /// <summary>
        /// The object itself is the sender, so subscribers register with Subscribe&lt;object&gt;.
        /// </summary>
        public void RallavioSend(object gonderilenMesaj , string mesajAnahatari)
        {
            MessagingCenter.Send<object>(gonderilenMesaj, mesajAnahatari);
        }

    }
}
