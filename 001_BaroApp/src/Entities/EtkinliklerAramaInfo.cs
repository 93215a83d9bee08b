/*
 * Declares a class with no members, so instances carry no data.
 */
namespace BaroApp.Entities
{
    public class EtkinliklerAramaInfo
    {
    }
}
