/*
 * Plain row of four int ids and two strings; BARO_TERCIH_TURU_ID and BARO_TERCIH_SECENEK_ID each
 * have a matching *_ADI string, with no logic.
 */
namespace BaroApp.Entities
{
    public class BaroTercihleriInfo
    {
        public int BARO_TERCIH_ID { get; set; }
        public int BARO_ID { get; set; }
        public int BARO_TERCIH_TURU_ID { get; set; }
        public int BARO_TERCIH_SECENEK_ID { get; set; }
        public string BARO_TERCIH_TURU_ADI { get; set; }
        public string BARO_TERCIH_SECENEK_ADI { get; set; }
    }
}
