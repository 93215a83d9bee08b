using System.Collections.Generic;

namespace BaroApp.Entities
{
    /// <summary>
    /// Prepared message response; the messages are in Sonucs.
    /// </summary>
    public class HazirMesajAramaSonuc
    {
        public List<HazirMesajInfo> Sonucs { get; set; }
    }
}
