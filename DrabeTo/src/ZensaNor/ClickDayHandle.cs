/*
 * Day-click callback signature: sender, day number and which mouse button was pressed.
 */
using System.Windows.Forms;

namespace ZensaNor
{
    public delegate void ClickDayHandle(object sender, int day, MouseButtons mousebutton);
}
