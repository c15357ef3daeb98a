/*
 * Holds a control's left, top, width and height as public fields, either given directly or copied
 * from a WinForms control when built; later changes to that control don't update it.
 */
using System.Windows.Forms;

namespace Gui
{
    public class ControlSize
    {
        public ControlSize(int x, int y, int width, int height)
        {
            m_height = height;
            m_left = x;
            m_top = y;
            m_width = width;
        }
        public ControlSize(Control control)
        {
            m_height = control.Height;
            m_left = control.Left;
            m_top = control.Top;
            m_width = control.Width;
        }

        public int m_height;
        public int m_left;
        public int m_top;
        public int m_width;
   }
}
