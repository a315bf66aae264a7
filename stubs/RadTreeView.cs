// Stand-in for the vendor's tree view library, which no registry here serves: only the members
// that Window1 uses, built on WPF's own TreeView and TreeViewItem.
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows
{
	/// <summary>
	/// The arguments of the tree view's events; a handler marks them Handled.
	/// </summary>
	public class RadRoutedEventArgs : RoutedEventArgs
	{
		public RadRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
		{
		}
	}
}

namespace Telerik.Windows.Controls
{
	/// <summary>
	/// A TreeView that tells when an item is selected and lets a handler stop a collapse.
	/// </summary>
	public class RadTreeView : TreeView
	{
		public static readonly RoutedEvent PreviewCollapsedEvent = EventManager.RegisterRoutedEvent(
			"PreviewCollapsed", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeView));

		public RadTreeView()
		{
			this.AddHandler(TreeViewItem.SelectedEvent, new RoutedEventHandler((sender, e) =>
			{
				if (this.Selected != null)
				{
					this.Selected(this, new RadRoutedEventArgs(e.RoutedEvent, e.OriginalSource));
				}
			}));
		}

		/// <summary>
		/// Raised each time an item of the tree becomes selected.
		/// </summary>
		public event EventHandler<RadRoutedEventArgs> Selected;

		/// <summary>
		/// Raised before an expanded item collapses; when handled, the item stays expanded.
		/// </summary>
		public event EventHandler<RadRoutedEventArgs> PreviewCollapsed
		{
			add { this.AddHandler(PreviewCollapsedEvent, value); }
			remove { this.RemoveHandler(PreviewCollapsedEvent, value); }
		}
	}

	/// <summary>
	/// A TreeViewItem with a check state, shown as a check box before its header.
	/// </summary>
	public class RadTreeViewItem : TreeViewItem
	{
		readonly CheckBox checkBox = new CheckBox { IsThreeState = true, IsChecked = false, IsHitTestVisible = false, Focusable = false };

		static RadTreeViewItem()
		{
			IsExpandedProperty.OverrideMetadata(typeof(RadTreeViewItem), new FrameworkPropertyMetadata(null, CoerceIsExpanded));
		}

		public ToggleState CheckState
		{
			get { return this.checkBox.IsChecked == null ? ToggleState.Indeterminate : this.checkBox.IsChecked.Value ? ToggleState.On : ToggleState.Off; }
			set { this.checkBox.IsChecked = value == ToggleState.Indeterminate ? null : (bool?)(value == ToggleState.On); }
		}

		protected override void OnHeaderChanged(object oldHeader, object newHeader)
		{
			base.OnHeaderChanged(oldHeader, newHeader);
			if (newHeader != this.checkBox)
			{
				this.checkBox.Content = newHeader;
				this.Header = this.checkBox;
			}
		}

		static object CoerceIsExpanded(DependencyObject d, object value)
		{
			RadTreeViewItem item = (RadTreeViewItem)d;
			if ((bool)value || !item.IsExpanded)
			{
				return value;
			}
			RadRoutedEventArgs args = new RadRoutedEventArgs(RadTreeView.PreviewCollapsedEvent, item);
			item.RaiseEvent(args);
			return args.Handled;
		}
	}
}
