/*
 * Toggles a tree item's check state when it is selected by mouse or when Return is pressed, and
 * keeps items from collapsing. Selection queues its toggle at idle priority, and key presses set a
 * flag whose reset is queued at that same priority, so keyboard selection skips the toggle.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Windows.Input;
using Telerik.Windows;
using Telerik.Windows.Controls;
using System.Windows;
using System;

namespace WpfApplication2
{
	/// <summary>
	/// Interaction logic for Window1.xaml
	/// </summary>
	public partial class Window1 : Window
	{
		/// <summary>
		/// Set by a key press, and cleared once the toggle that its selection queued has run.
		/// </summary>
		bool keySelection;
		
		public Window1()
		{
			this.InitializeComponent();
			// Passing true means key presses the tree view already marked handled still reach this
			// handler.
			this.treeView1.AddHandler(KeyDownEvent, new KeyEventHandler(RadTreeView_KeyDown), true);
		}
		
		void RadTreeView_PreviewSelected(object sender, RadRoutedEventArgs e)
		{
			
		}
		
		void RadTreeView_PreviewCollapsed(object sender, RadRoutedEventArgs e)
		{
			// Marking the preview handled stops the collapse.
			e.Handled = true;
		}

		void RadTreeView_KeyDown(object sender, KeyEventArgs e)
		{
			keySelection = true;
			this.Dispatcher.BeginInvoke(new Action(() => keySelection = false), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
			
			if(e.Key == Key.Return)
			{
				ChangeCheckState();
			}
		}

		private void ChangeCheckState()
		{
			RadTreeViewItem item = this.treeView1.SelectedItem as RadTreeViewItem;
			if (item == null)
			{
				return;
			}
			// Only On and Off are flipped; any other state, such as Indeterminate, is left
			// unchanged.
			if (item.CheckState == ToggleState.On)
			{
				item.CheckState = ToggleState.Off;
			}
			else if (item.CheckState == ToggleState.Off)
			{
				item.CheckState = ToggleState.On;
			}
		}


		private void treeView1_Selected(object sender, RadRoutedEventArgs e)
		{
			// Deferred to idle priority so the toggle runs after key handling has had its chance
			// to set the flag.
			this.Dispatcher.BeginInvoke(new Action(() =>
				{
					if (!keySelection)
					{
						ChangeCheckState();
					}
				}), System.Windows.Threading.DispatcherPriority.ApplicationIdle, null);
		}
	}
}
