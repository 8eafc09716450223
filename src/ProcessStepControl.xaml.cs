/*
 * Hosts a row of process steps held in NavigationList and marks one of them as current. Setting
 * ActiveStep runs a static change callback. The callback repaints the previous step with the
 * inactive brushes and the new step with the active ones. It does this by writing to each Step's
 * color properties, which raise PropertyChanged for the bound visuals. The four brush properties
 * should be set before ActiveStep changes, since they are read only at that moment.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ProcessStep
{
    /// <summary>
    /// Interaction logic for ProcessStepControl.xaml
    /// </summary>
    public partial class ProcessStepControl : UserControl
    {
        public static readonly DependencyProperty ActivForegroundProperty = DependencyProperty.Register("ActivForeground", typeof(Brush), typeof(ProcessStepControl));
        public Brush ActivForeground { get { return (Brush)GetValue(ActivForegroundProperty); } set { SetValue(ActivForegroundProperty, value); } }

        public static readonly DependencyProperty ActivBackgroundProperty = DependencyProperty.Register("ActivBackground", typeof(Brush), typeof(ProcessStepControl));
        public Brush ActivBackground { get { return (Brush)GetValue(ActivBackgroundProperty); } set { SetValue(ActivBackgroundProperty, value); } }

        public static readonly DependencyProperty InactivForegroundProperty = DependencyProperty.Register("InactivForeground", typeof(Brush), typeof(ProcessStepControl));
        public Brush InactivForeground { get { return (Brush)GetValue(InactivForegroundProperty); } set { SetValue(InactivForegroundProperty, value); } }

        public static readonly DependencyProperty InactivBackgroundProperty = DependencyProperty.Register("InactivBackground", typeof(Brush), typeof(ProcessStepControl));
        public Brush InactivBackground { get { return (Brush)GetValue(InactivBackgroundProperty); } set { SetValue(InactivBackgroundProperty, value); } }

        /// <summary>
        /// The metadata default is one StepCollection built once at registration and shared by
        /// every control, which is why the constructor replaces it for each instance.
        /// </summary>
        public static readonly DependencyProperty NavigationListProperty = DependencyProperty.Register("NavigationList", typeof(StepCollection), typeof(ProcessStepControl),
            new FrameworkPropertyMetadata(new StepCollection()));
        public StepCollection NavigationList { get { return (StepCollection)GetValue(NavigationListProperty); } set { SetValue(NavigationListProperty, value); } }

        /// <summary>
        /// The default of -1 means no step is active, and OnActiveStepChanged runs only when the
        /// value actually changes.
        /// </summary>
        public static readonly DependencyProperty ActiveStepProperty = DependencyProperty.Register("ActiveStep", typeof(int), typeof(ProcessStepControl),
            new FrameworkPropertyMetadata(-1, new PropertyChangedCallback(OnActiveStepChanged)));
        public int ActiveStep { get { return (int)GetValue(ActiveStepProperty); } set { SetValue(ActiveStepProperty, value); } }

        public static readonly DependencyProperty ArrowSizeProperty = DependencyProperty.Register("ArrowSize", typeof(int), typeof(ProcessStepControl),
            new FrameworkPropertyMetadata(8));
        public int ArrowSize { get { return (int)GetValue(ArrowSizeProperty); } set { SetValue(ArrowSizeProperty, value); } }

        public ProcessStepControl()
        {
            InitializeComponent();
            // SetCurrentValue gives each control its own list without changing the property's
            // value source, so a style or binding applied to NavigationList still takes effect.
            SetCurrentValue(NavigationListProperty, new StepCollection());
        }

        static void OnActiveStepChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ProcessStepControl navigationBar = (ProcessStepControl)sender;
            int oldStep = (int)e.OldValue;
            int newStep = (int)e.NewValue;

            // Indices outside 0..Count-1 are ignored on either side. For example, with three
            // steps, going from 0 to 2 turns step 0 inactive and step 2 active, while going from
            // -1 to 1 only activates step 1.
            if (navigationBar.NavigationList.Count > 0)
            {
                if (oldStep >= 0 && oldStep < navigationBar.NavigationList.Count)
                {
                    Step oldActive = navigationBar.NavigationList[oldStep];
                    // The brushes are assigned into the Step here, so changing InactivBackground
                    // or ActivBackground later does not repaint steps that are already colored.
                    oldActive.BackgroundColor = navigationBar.InactivBackground;
                    oldActive.ForegroundColor = navigationBar.InactivForeground;
                }

                if (newStep >= 0 && newStep < navigationBar.NavigationList.Count)
                {
                    Step newActive = navigationBar.NavigationList[newStep];
                    newActive.BackgroundColor = navigationBar.ActivBackground;
                    newActive.ForegroundColor = navigationBar.ActivForeground;
                }
            }
        }
    }
}
