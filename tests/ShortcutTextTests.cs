/*
 * Checks that GetShortcutText writes Ctrl before Shift and the digit or letter last, joined by
 * plus signs.
 */
using System.Windows.Forms;
using UtilCSharp;
using Xunit;

namespace Tests
{
	public class ShortcutTextTests
	{
		[Fact]
		public void DigitsTakeTheConvertersModifierOrder()
		{
			clsCSharpUtil util = new clsCSharpUtil();
			Assert.Equal("Ctrl+Shift+5", util.GetShortcutText(Shortcut.CtrlShift5));
			Assert.Equal("Ctrl+1", util.GetShortcutText(Shortcut.Ctrl1));
			Assert.Equal("Ctrl+Shift+A", util.GetShortcutText(Shortcut.CtrlShiftA));
		}
	}
}
