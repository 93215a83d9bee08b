/*
 * Platform contract for dismissing the on-screen keyboard.
 */
namespace RALLAVIO.Help
{
    public interface IKeyboardHelper
    {
        void HideKeyboard();
    }
}
