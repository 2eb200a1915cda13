// Stand-in for the MahApps.Metro controls library, which no registry here serves: only the
// three controls PeldaLor's XAML uses, as plain WPF controls, under MahApps' XAML namespace.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>An on/off switch with a header: a toggle button (IsChecked, Click) showing Header.</summary>
    public class ToggleSwitch : ToggleButton
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(ToggleSwitch),
                new PropertyMetadata(null, (d, e) => ((ToggleSwitch)d).Content = e.NewValue));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }

    /// <summary>A busy indicator, shown while IsActive.</summary>
    public class ProgressRing : ProgressBar
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive), typeof(bool), typeof(ProgressRing),
                new PropertyMetadata(false, (d, e) => ((ProgressRing)d).IsIndeterminate = (bool)e.NewValue));

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
    }

    /// <summary>A plain progress bar.</summary>
    public class MetroProgressBar : ProgressBar
    {
    }
}
