using System.ComponentModel;
using System.Windows.Forms;

namespace UtilCSharp
{
    public class clsCSharpUtil
    {
        public clsCSharpUtil()
        {
        }


        public string GetShortcutText(Shortcut shortcut)
        {
            // The low 16 bits hold the key code. For D0 to D9 the code equals the character code
            // of '0' to '9'.
            char keyCode = (char)((int)shortcut & (int)Keys.KeyCode);
            if (keyCode < '0' || keyCode > '9')
            {
                // not a digit: let the Keys converter produce the text
                return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
            }

            // A digit key: build the text from the modifier flags.

            string text = "";
            // The high 16 bits hold the Shift, Control and Alt flags. They are tested in the
            // Keys converter's order, so the text reads Ctrl+, Alt+, Shift+.
            int modifiers = (int)shortcut & (int)Keys.Modifiers;
            if ((modifiers & (int)Keys.Control) != 0)
                text += "Ctrl+";
            if ((modifiers & (int)Keys.Alt) != 0)
                text += "Alt+";
            if ((modifiers & (int)Keys.Shift) != 0)
                text += "Shift+";
            // Example: Control (0x20000) with key 0x31 gives "Ctrl+1".
            text += keyCode;

            return text;
        }
    }
}
