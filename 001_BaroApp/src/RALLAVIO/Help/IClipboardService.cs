/*
 * Platform contract for putting text on the clipboard.
 */
namespace RALLAVIO.Help
{
    public interface IClipboardService
    {
        void CopyToClipboard(string text);
    }
}
