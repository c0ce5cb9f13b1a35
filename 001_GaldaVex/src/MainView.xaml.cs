/*
 * Main window code-behind that, after loading its XAML, writes every change of the progress bar's
 * value to standard output.
 */
using System;
using System.Windows;

namespace GaldaVex
{

    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
            ProgressBarControl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(onValueChanged);
        }

        public void onValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Convert.ToString uses the current culture, so 42.5 may print as 42,5.
            var newValue = System.Convert.ToString(e.NewValue);
            System.Console.Out.WriteLine("progress value: " + newValue);
        }
    }
}
