/*
 * Declares a class with no members; instances carry no data.
 */
namespace BaroApp.Entities
{
    public class VekaletInfo
    {
    }
}
