using System.Windows;
using ProcessStep;

namespace Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // Four steps are built in display order, each pairing a label with a page name.
            StepCollection steps = new StepCollection();
            steps.Add(new Step("Order", "OrderPage"));
            steps.Add(new Step("Address", "AddressPage"));
            steps.Add(new Step("Payment", "PaymentPage"));
            steps.Add(new Step("Confirm", "ConfirmPage"));
            Steps.NavigationList = steps;
            // Set after NavigationList so the index applies to the list just assigned; 0 selects
            // Order, the first entry.
            Steps.ActiveStep = 0;
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            // Goes back one step; this handler does not check the bounds.
            Steps.ActiveStep--;
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            // Goes forward one step, again with no bounds check here.
            Steps.ActiveStep++;
        }
    }
}
