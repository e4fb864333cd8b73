// Stand-in for Wildgrape.Aqua.Controls.Button, a third-party styled button that can't be had here:
// a plain System.Windows.Forms.Button.
namespace Wildgrape.Aqua.Controls
{
	public class Button : System.Windows.Forms.Button
	{
	}
}
