/*
 * Holds an integer id, tag text and resize flag together, and defines a flat, borderless button
 * that paints its own edge or image after the standard drawing.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Gui
{
    class TagClass
    {
        /// <summary>
        /// The constructor overwrites all three defaults.
        /// </summary>
        public int m_id = -1;
        public string m_tag = "";
        public bool m_resize = true;

        public TagClass(int id_, string tag_, bool resize_)
        {
            m_id = id_;
            m_tag = tag_;
            m_resize = resize_;
        }
    }

    class ButtonBorderless : Button
    {
        public ButtonBorderless()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (this.Image == null)
            {
                // A 5-pixel pen in the back color traced along the client bounds paints over the
                // edge pixels the base drawing left.
                using (Pen pen_ = new Pen(this.BackColor, 5))
                {
                    pevent.Graphics.DrawRectangle(pen_, this.ClientRectangle);
                }
            }
            else
            {
                // Draws the image at its own size from the top-left corner, unscaled.
                pevent.Graphics.DrawImage(this.Image, 0, 0, this.Image.Width, this.Image.Height);
            }
        }
    }
}
