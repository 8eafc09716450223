/*
 * Defines the step model, a collection that keeps track of which step is first and last, and a
 * template selector. The selector uses those flags to pick the First, Last or Intermediate
 * resource, so the end steps draw differently from the middle ones. Step raises PropertyChanged
 * when its brushes or arrow size change, which lets the control restyle a step after it is shown.
 */
using System.Linq;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ProcessStep
{
    public class ShapeSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            if (element != null && item != null && item is Step)
            {
                Step stepItem = item as Step;
                // IsFirst is checked before IsLast, so a lone step, which is both, gets the First
                // template; items that are not a Step fall through to Intermediate.
                if (stepItem.IsFirst)
                {
                    return element.FindResource("First") as DataTemplate;
                }
                else if (stepItem.IsLast)
                {
                    return element.FindResource("Last") as DataTemplate;
                }
            }
            return element.FindResource("Intermediate") as DataTemplate;
        }
    }
    
    public class Step : INotifyPropertyChanged
        {
            private Brush foregroundColor;
            private Brush backgroundColor;
            private int arrowSize;
            public string Name { get; set; }
            public string PageName { get; set; }
            public bool IsFirst { get; set; }
            public bool IsLast { get; set; }
            /// <summary>
            /// The equality check compares brush references, so assigning the same instance again
            /// raises no PropertyChanged.
            /// </summary>
            public Brush ForegroundColor { get { return foregroundColor; } set { if (foregroundColor == value) return; foregroundColor = value; OnPropertyChanged("ForegroundColor"); } }
            public Brush BackgroundColor { get { return backgroundColor; } set { if (backgroundColor == value) return; backgroundColor = value; OnPropertyChanged("BackgroundColor"); } }
            public int ArrowSize { get { return arrowSize; } set { if (arrowSize == value) return; arrowSize = value; OnPropertyChanged("ArrowSize"); } }

            public Step() { }
            public Step(string name, string pageName)
            {
                this.Name = name;
                this.PageName = pageName;
                // A step built with this constructor starts with fixed brushes parsed from ARGB
                // hex strings, while the parameterless constructor leaves both brushes null.
                BrushConverter bc = new BrushConverter();
                this.ForegroundColor = (Brush)bc.ConvertFrom("#ff8fa2ac");
                this.BackgroundColor = (Brush)bc.ConvertFrom("#ffe6ecf0");
            }
            public event PropertyChangedEventHandler PropertyChanged;
            
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    public class StepCollection : ObservableCollection<Step>
    {
        /// <summary>
        /// This hides rather than overrides Add, so the flags are set only when it is called
        /// through a StepCollection reference. Adding A, B and C in turn makes A first and C last,
        /// and clears B's IsLast when C arrives.
        /// </summary>
        public new void Add(Step step)
        {
            step.IsFirst = this.Count == 0;
            step.IsLast = true;

            if (this.Count > 0)
                this.Last().IsLast = false;
            base.Add(step);
        }
    }
}
