/*
 * Display settings for one plotted channel: its range, decimal places, name, color and line width.
 */
using System.Drawing;
using TCSConfigurator.Logic.Communication;

namespace TCSConfigurator.Logic
{
    public class GraphChannel
    {
        public int channelId;
        public int decimalPlaces;
        public string longName;
        public float max;
        public float min;
        public System.Drawing.Color color;
        /// <summary>
        /// Pen and Brush are built from color on first access and then cached, so later changes to
        /// color or penWidth do not reach them.
        /// </summary>
        public Pen Pen
        {
            get
            {
                if (pen == null)
                {
                    pen = new Pen(new SolidBrush(color), penWidth);
                }

                return pen;
            }
        }
        public Brush Brush
        {
            get
            {
                if (brush == null)
                {
                    brush = new SolidBrush(color);
                }

                return brush;
            }
        }
        public bool chartVisible = true;
        public float penWidth = 1f;

        private Pen pen = null;
        private Brush brush = null;
    }
}
