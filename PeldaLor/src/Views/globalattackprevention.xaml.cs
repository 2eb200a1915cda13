/*
 * Builds a user control and presets three of its text fields with fixed hexadecimal strings.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaLor.Utilities;

namespace PeldaLor.Views
{
    /// <summary>
    /// globalattackprevention.xaml 的互動邏輯
    /// </summary>
    public partial class GlobalAttackPrevention : UserControl
    {
        public GlobalAttackPrevention()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which creates these named fields.
            ICMPv6__PING__MAX.Text = "0x0200";
            SMURF.Text = "0x18";
            TCPHDR_MIN.Text = "0x14";
        }
    }
}
