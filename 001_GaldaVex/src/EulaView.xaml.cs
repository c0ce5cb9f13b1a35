using System.Windows;
using System.Windows.Controls;

namespace GaldaVex
{
    /// <summary>
    /// Interaction logic for EulaView.xaml
    /// </summary>
    public partial class EulaView : Window
    {
        /// <summary>
        /// The buttons named Accept and Decline bind by name to EulaViewModel methods.
        /// </summary>
        public EulaView()
        {
            InitializeComponent();
        }
    }
}
