/*
 * Paints a label's background as a linear gradient between two colors in a chosen direction, and
 * draws the text on top as a normal label does. Each property setter stores its value and
 * invalidates, so the next paint uses it. BackColor is pinned to an empty color and hidden from
 * the designer, and OnPaintBackground replaces the base background painting entirely.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Branovex.Library.WinForms.Controls
{
    public class GradientLabel : Label
    {
        //Fields
        private System.Drawing.Color m_objGradientBeginColor = System.Drawing.Color.Transparent;
        private System.Drawing.Color m_objGradientEndColor = System.Drawing.Color.Transparent;
        /// <summary>
        /// Horizontal runs from the begin color at the left edge to the end color at the right;
        /// Vertical runs from top to bottom.
        /// </summary>
        private System.Drawing.Drawing2D.LinearGradientMode m_objGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;

        //Public properties
        [Category("Appearance"), Description("The beginning gradient color."), DefaultValue(typeof(Color), "Transparent")]
        public System.Drawing.Color GradientBeginColor
        {
            get
            {
                return m_objGradientBeginColor;
            }
            set
            {
                m_objGradientBeginColor = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("The ending gradient color."), DefaultValue(typeof(Color), "Transparent")]
        public System.Drawing.Color GradientEndColor
        {
            get
            {
                return m_objGradientEndColor;
            }
            set
            {
                m_objGradientEndColor = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Gradient Mode"), DefaultValue(typeof(LinearGradientMode), "Horizontal"),]
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode
        {
            get
            {
                return m_objGradientMode;
            }
            set
            {
                m_objGradientMode = value;
                Invalidate();
            }
        }

        //We need to override this properties inorder to have the backcolor for the object invisible
        //otherwise we will get the background drawn over our gradient
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            // Reading BackColor always gives Color.Empty, and any value a designer or caller
            // assigns is discarded.
            get
            {
                return default(Color);
            }
            set
            {
            }
        }

        //The drawing
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //Grab the graphcis
            Graphics objGraphics = pevent.Graphics;
            // The rectangle covers the whole control, not just the clip area, so the gradient
            // stays continuous when only part of the label repaints. For example, a 412 by 36
            // label always maps the begin color to x = 0 and the end color to x = 412.
            Rectangle objBounds = new Rectangle(0, 0, Width, Height);

            //Create a gradient
            using (LinearGradientBrush objbrush = new LinearGradientBrush(objBounds, this.m_objGradientBeginColor, m_objGradientEndColor, m_objGradientMode))
            {
                objGraphics.FillRectangle(objbrush, objBounds);
            }
        }
    }
}
