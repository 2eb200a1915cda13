/*
 * Hosts the priority-decoding page of the global QoS settings, built for either of two view
 * models. The constructor that runs stores its view model, makes it the DataContext, binds eight
 * queue columns to its QosTrafficClass list, and fills a content host with a sub-view chosen by
 * SelectedPrioritySource. Two buttons open drop-down menus below themselves. Menu items swap the
 * hosted sub-view for a new one built on a stored view model, picked by
 * ToolConfig.SelectedToolVersion. The constructors also collapse entries in the queue-port menu,
 * always the same ones for the first view model and chip-dependent ones for the second.
 */
using PeldaLor.Utilities;
using PeldaLor.ViewModels;
using PeldaLor.Views.Dialogs;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

#nullable disable
namespace PeldaLor.Views
{
  public partial class GlobalQosPriDec : UserControl, IComponentConnector
  {
    /// <summary>
    /// The constructor that runs sets only one of these two fields and leaves the other null.
    /// </summary>
    public GlobalQosVM globalQosVM;
    public GlobalQos906xVM globalQos906xVM;

    public GlobalQosPriDec(GlobalQosVM globalQosVM)
    {
      this.globalQosVM = globalQosVM;
      // DataContext is assigned before InitializeComponent, so the XAML bindings have the view
      // model from the moment the markup loads.
      this.DataContext = (object) this.globalQosVM;
      this.InitializeComponent();

      // The named columns exist only after InitializeComponent, so these assignments must follow
      // it. All eight columns take their choices from the same QosTrafficClass object.
      this.PriDecQueueColumn0.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn1.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn2.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn3.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn4.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn5.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn6.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      this.PriDecQueueColumn7.ItemsSource = (IEnumerable) this.globalQosVM.QosTrafficClass;
      // This is an exact string match on the view model's current source. A value outside these
      // five cases leaves QosPdContentControl.Content unchanged. The default sub-view is not among
      // the cases; it is shown only through DefaultItem_Click.
      switch (this.globalQosVM.SelectedPrioritySource)
      {
        case "Port-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecPort(this.globalQosVM);
          break;
        case "InnerTag-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecInner(this.globalQosVM);
          break;
        case "OuterTag-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecOuter(this.globalQosVM);
          break;
        case "Hybrid-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecHybrid(this.globalQosVM);
          break;
        case "DSCP-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecDscp(this.globalQosVM);
          break;
      }
      // With this view model, port entries P7 to P11 are collapsed whatever chip is configured.
      this.QosPdQueuePortMenuP7.Visibility = Visibility.Collapsed;
      this.QosPdQueuePortMenuP8.Visibility = Visibility.Collapsed;
      this.QosPdQueuePortMenuP9.Visibility = Visibility.Collapsed;
      this.QosPdQueuePortMenuP10.Visibility = Visibility.Collapsed;
      this.QosPdQueuePortMenuP11.Visibility = Visibility.Collapsed;
    }

    public GlobalQosPriDec(GlobalQos906xVM globalQos906xVM)
    {
      this.globalQos906xVM = globalQos906xVM;
      this.DataContext = (object) this.globalQos906xVM;
      this.InitializeComponent();

      this.PriDecQueueColumn0.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn1.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn2.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn3.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn4.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn5.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn6.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      this.PriDecQueueColumn7.ItemsSource = (IEnumerable) this.globalQos906xVM.QosTrafficClass;
      switch (this.globalQos906xVM.SelectedPrioritySource)
      {
        case "Port-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecPort(this.globalQos906xVM);
          break;
        case "InnerTag-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecInner(this.globalQos906xVM);
          break;
        case "OuterTag-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecOuter(this.globalQos906xVM);
          break;
        case "Hybrid-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecHybrid(this.globalQos906xVM);
          break;
        case "DSCP-based":
          this.QosPdContentControl.Content = (object) new GlobalQosPriDecDscp(this.globalQos906xVM);
          break;
      }
      // P12 to P14 are hidden unless the saved chip is one of the two values named here or the
      // enum's zero value. For example, with the zero value nothing is collapsed, while any of the
      // three chips tested below loses P0 to P3 as well as P12 to P14, seven entries in all.
      if (ToolConfig.SavedS0Chip != ToolConfig.Chip.NORVOLIO9075AV2 && ToolConfig.SavedS0Chip != ToolConfig.Chip.NORVOLIO9075AV3 && ToolConfig.SavedS0Chip != default (ToolConfig.Chip))
      {
        this.QosPdQueuePortMenuP12.Visibility = Visibility.Collapsed;
        this.QosPdQueuePortMenuP13.Visibility = Visibility.Collapsed;
        this.QosPdQueuePortMenuP14.Visibility = Visibility.Collapsed;
        if (ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9068AV2 || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9068AV3 || ToolConfig.SavedS0Chip == ToolConfig.Chip.NORVOLIO9068AVA)
        {
          this.QosPdQueuePortMenuP0.Visibility = Visibility.Collapsed;
          this.QosPdQueuePortMenuP1.Visibility = Visibility.Collapsed;
          this.QosPdQueuePortMenuP2.Visibility = Visibility.Collapsed;
          this.QosPdQueuePortMenuP3.Visibility = Visibility.Collapsed;
        }
      }
    }

    /// <summary>
    /// The menu is anchored to its button and set to Bottom placement before IsOpen is set, so it
    /// opens directly under the button.
    /// </summary>
    private void QosPdPsBtn_Click(object sender, RoutedEventArgs e)
    {
      this.QosPdPsMenu.PlacementTarget = (UIElement) this.QosPdPsBtn;
      this.QosPdPsMenu.Placement = PlacementMode.Bottom;
      this.QosPdPsMenu.IsOpen = true;
    }

    /// <summary>
    /// Same anchoring as QosPdPsBtn_Click, applied to the queue-port menu.
    /// </summary>
    private void QosPdQueuePortBtn_Click(object sender, RoutedEventArgs e)
    {
      this.QosPdQueuePortMenu.PlacementTarget = (UIElement) this.QosPdQueuePortBtn;
      this.QosPdQueuePortMenu.Placement = PlacementMode.Bottom;
      this.QosPdQueuePortMenu.IsOpen = true;
    }

    /// <summary>
    /// Each item handler builds a fresh sub-view and replaces the hosted one, dropping the old
    /// instance; settings carry over only through the shared view model. The field passed is chosen
    /// by SelectedToolVersion rather than by which constructor ran, and any other tool version
    /// leaves the content unchanged.
    /// </summary>
    private void DefaultItem_Click(object sender, RoutedEventArgs e)
    {
      if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecDef(this.globalQosVM);
      else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecDef(this.globalQos906xVM);
    }

    /// <summary>
    /// Unlike the constructors, the handlers ignore SelectedPrioritySource; the clicked item alone
    /// decides the sub-view.
    /// </summary>
    private void PortItem_Click(object sender, RoutedEventArgs e)
    {
      if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecPort(this.globalQosVM);
      else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecPort(this.globalQos906xVM);
    }

    private void InnerItem_Click(object sender, RoutedEventArgs e)
    {
      if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecInner(this.globalQosVM);
      else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecInner(this.globalQos906xVM);
    }

    private void OuterItem_Click(object sender, RoutedEventArgs e)
    {
      if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecOuter(this.globalQosVM);
      else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecOuter(this.globalQos906xVM);
    }

    private void HybridItem_Click(object sender, RoutedEventArgs e)
    {
      if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecHybrid(this.globalQosVM);
      else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecHybrid(this.globalQos906xVM);
    }

    private void DscpItem_Click(object sender, RoutedEventArgs e)
    {
      if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.OBRODEX)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecDscp(this.globalQosVM);
      else if (ToolConfig.SelectedToolVersion == ToolConfig.ToolVersion.NORVOLIO906X)
        this.QosPdContentControl.Content = (object) new GlobalQosPriDecDscp(this.globalQos906xVM);
    }

    /// <summary>
    /// Opens QosFlow modally; ShowDialog blocks this handler until the dialog closes, and its
    /// result is not used.
    /// </summary>
    private void QMPicture_MouseDown(object sender, MouseButtonEventArgs e)
    {
      new QosFlow().ShowDialog();
    }
  }
}
