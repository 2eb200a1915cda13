using System.Windows;

namespace PeldaLor
{
    /// <summary>
    /// Interaction logic for App.xaml: the program's entry point. StartupUri opens the main window.
    /// </summary>
    public partial class App : Application
    {
    }
}
