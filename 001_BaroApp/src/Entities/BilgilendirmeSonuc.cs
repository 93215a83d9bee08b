using System.Collections.Generic;

namespace BaroApp.Entities
{
    /// <summary>
    /// Announcement search response; the page of items is in Veri.
    /// </summary>
    public class BilgilendirmeSonuc
    {
        public List<BilgilendirmeInfo> Veri { get; set; }
    }
}
