/*
 * Plain data holder of four settable properties; KisiListesi holds RehberInfo items and stays null
 * until assigned.
 */
using System.Collections.Generic;
using BaroApp.Entities;

namespace BaroApp.Views
{
    public class SmsPostInfo
    {
        public int KREDI_SAHIP_TIPI_ID { get; set; }
        public string SMS_METIN { get; set; }
        public int BILGILENDIRME_TURU_ID { get; set; }
        public List<RehberInfo> KisiListesi { get; set; }
    }
}
