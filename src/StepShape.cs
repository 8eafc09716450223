/*
 * Draws one chevron segment of the step bar. It builds the outline as a path-markup string from
 * the current size and ArrowSize, and parses it on each geometry request. LeftBorder gives a flat
 * left edge and RightBorder gives a flat right edge. With neither flag, the shape has a notched
 * left side and a pointed right side, and the notch starts ArrowSize pixels to the left of the
 * element.
 */
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;

namespace ProcessStep
{
    public class StepShape : Shape
    {
        public static readonly DependencyProperty LeftBorderProperty = DependencyProperty.Register("LeftBorder", typeof(bool), typeof(StepShape),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public bool LeftBorder { get { return (bool)GetValue(LeftBorderProperty); } set { SetValue(LeftBorderProperty, value); } }

        public static readonly DependencyProperty RightBorderProperty = DependencyProperty.Register("RightBorder", typeof(bool), typeof(StepShape),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public bool RightBorder { get { return (bool)GetValue(RightBorderProperty); } set { SetValue(RightBorderProperty, value); } }

        public static readonly DependencyProperty ArrowSizeProperty = DependencyProperty.Register("ArrowSize", typeof(int), typeof(StepShape),
            new FrameworkPropertyMetadata(8, FrameworkPropertyMetadataOptions.AffectsRender));
        public int ArrowSize { get { return (int)GetValue(ArrowSizeProperty); } set { SetValue(ArrowSizeProperty, value); } }

        protected override Geometry DefiningGeometry { get { return GetGeometry(); } }
        /// <summary>
        /// Claims the whole available size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint) { return constraint; }

        private Geometry GetGeometry()
        {
            int arrow = ArrowSize;
            // For example, with ActualWidth 100, ArrowSize 8 and ActualHeight 30, w is 96 and the
            // half height is 15. The middle shape then runs from x -8 to a tip at (96,15) and back
            // through the notch point (0,15). If both flags are set, LeftBorder wins.
            int w = (int)(this.ActualWidth - arrow / 2.0);
            int h = (int)this.ActualHeight;
            string cap = string.Empty;

            if (LeftBorder)
            {
                cap = string.Format("M 0,0 h {1} l {0},{2} l -{0},{2} h -{1} Z", arrow, w - arrow, h / 2);
            }
            else if (RightBorder)
            {
                cap = string.Format("M -{0},0 h {1} v {3} h -{1} l {0},-{2} Z", arrow, w + arrow, h / 2, h);
            }
            else
            {
                cap = string.Format("M -{0},0 h {1} l {0},{2} l -{0},{2} h -{1} l {0},-{2} Z", arrow, w, h / 2);
            }
            return Geometry.Parse(cap);
        }
    }
}
