/*
 * Plain data holder for two strings, SAYFA_ADI and SAYFA_TOOLBAR_RENGI, with no behavior.
 */
using Xamarin.Forms;

namespace RALLAVIO.DevicesManager.Model
{
    public class PagePropertiesModel
    {
        public string SAYFA_ADI { get; set; }
        public string SAYFA_TOOLBAR_RENGI { get; set; }
    }
}
