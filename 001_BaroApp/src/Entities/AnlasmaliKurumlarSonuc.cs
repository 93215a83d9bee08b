using System.Collections.Generic;

namespace BaroApp.Entities
{
    /// <summary>
    /// Contracted institution search response; the list is in SonucList.
    /// </summary>
    public class AnlasmaliKurumlarSonuc
    {
        public List<AnlasmaliKurumlarInfo> SonucList { get; set; }
    }
}
