/*
 * Builds the window from its XAML and gives it a new MainWindowViewModel as DataContext for its
 * bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace resultDownloader
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            this.DataContext = new MainWindowViewModel();
        }
    }
}
