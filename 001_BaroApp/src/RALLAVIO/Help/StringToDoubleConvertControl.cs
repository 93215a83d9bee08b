/*
 * Reports whether the text parses as a double under the current culture; null or empty text gives
 * false.
 */
namespace RALLAVIO.Help
{
    public class StringToDoubleConvertControl
    {
        public bool StringToDoubleConvertControlCheck(string tutar)
        {
            if (double.TryParse(tutar, out double result))
            {

                return true;
            }

            else
            {
                return false;
            }
        }
    }
}
