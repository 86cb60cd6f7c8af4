// Stand-in for the GongSolutions.Wpf.DragDrop library (not served here), written from its callers in
// OBT_GUI: the attached properties IsDragSource / IsDropTarget / DropHandler make an ItemsControl
// (TreeView) a drag source and a drop target; the drop handler (IDropTarget) decides through
// IDropInfo what a drop does. Only the members OBT_GUI uses exist.
using System;
using System.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
    /// <summary>Receives the drag-over and drop notices of a drop target.</summary>
    public interface IDropTarget
    {
        void DragOver(IDropInfo dropInfo);
        void Drop(IDropInfo dropInfo);
    }

    /// <summary>What is being dragged and where it came from.</summary>
    public interface IDragInfo
    {
        object SourceItem { get; }
        IEnumerable SourceCollection { get; }
    }

    /// <summary>Where the dragged item would land; the handler sets Effects and the adorner.</summary>
    public interface IDropInfo
    {
        object Data { get; }
        IDragInfo DragInfo { get; }
        object TargetItem { get; }
        IEnumerable TargetCollection { get; }
        int InsertIndex { get; }
        /// <summary>The pointer is over the upper quarter of the target item.</summary>
        bool NearTheTop { get; }
        /// <summary>The pointer is over the lower quarter of the target item.</summary>
        bool NearTheBtm { get; }
        DragDropEffects Effects { get; set; }
        Type DropTargetAdorner { get; set; }
    }

    /// <summary>The two drop marks: a line where the item is inserted, a frame around the target item.</summary>
    public static class DropTargetAdorners
    {
        public static Type Insert { get { return typeof(DropTargetInsertionAdorner); } }
        public static Type Highlight { get { return typeof(DropTargetHighlightAdorner); } }
    }

    class DragInfo : IDragInfo
    {
        public object SourceItem { get; set; }
        public IEnumerable SourceCollection { get; set; }
        public Point StartPoint;
    }

    class DropInfo : IDropInfo
    {
        public object Data { get; set; }
        public IDragInfo DragInfo { get; set; }
        public object TargetItem { get; set; }
        public IEnumerable TargetCollection { get; set; }
        public int InsertIndex { get; set; }
        public bool NearTheTop { get; set; }
        public bool NearTheBtm { get; set; }
        public DragDropEffects Effects { get; set; }
        public Type DropTargetAdorner { get; set; }
        /// <summary>Bounds of the target item (its header for a tree item), in the drop target's coordinates.</summary>
        public Rect TargetBounds;
    }

    /// <summary>The attached properties and the mouse/drag event handling behind them.</summary>
    public static class DragDrop
    {
        const string DataFormat = "GongSolutions.Wpf.DragDrop";
        static DragInfo m_DragInfo;
        static DropTargetAdorner m_Adorner;

        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new UIPropertyMetadata(false, IsDragSourceChanged));
        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new UIPropertyMetadata(false, IsDropTargetChanged));
        public static readonly DependencyProperty DropHandlerProperty = DependencyProperty.RegisterAttached(
            "DropHandler", typeof(IDropTarget), typeof(DragDrop));

        public static bool GetIsDragSource(UIElement target) { return (bool)target.GetValue(IsDragSourceProperty); }
        public static void SetIsDragSource(UIElement target, bool value) { target.SetValue(IsDragSourceProperty, value); }
        public static bool GetIsDropTarget(UIElement target) { return (bool)target.GetValue(IsDropTargetProperty); }
        public static void SetIsDropTarget(UIElement target, bool value) { target.SetValue(IsDropTargetProperty, value); }
        public static IDropTarget GetDropHandler(UIElement target) { return (IDropTarget)target.GetValue(DropHandlerProperty); }
        public static void SetDropHandler(UIElement target, IDropTarget value) { target.SetValue(DropHandlerProperty, value); }

        static void IsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = (UIElement)d;
            element.PreviewMouseLeftButtonDown -= DragSource_PreviewMouseLeftButtonDown;
            element.PreviewMouseMove -= DragSource_PreviewMouseMove;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += DragSource_PreviewMouseLeftButtonDown;
                element.PreviewMouseMove += DragSource_PreviewMouseMove;
            }
        }

        static void IsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = (UIElement)d;
            element.AllowDrop = (bool)e.NewValue;
            element.PreviewDragEnter -= DropTarget_PreviewDragOver;
            element.PreviewDragOver -= DropTarget_PreviewDragOver;
            element.PreviewDragLeave -= DropTarget_PreviewDragLeave;
            element.PreviewDrop -= DropTarget_PreviewDrop;
            if ((bool)e.NewValue)
            {
                element.PreviewDragEnter += DropTarget_PreviewDragOver;
                element.PreviewDragOver += DropTarget_PreviewDragOver;
                element.PreviewDragLeave += DropTarget_PreviewDragLeave;
                element.PreviewDrop += DropTarget_PreviewDrop;
            }
        }

        /// <summary>The item container (e.g. TreeViewItem) holding the element, or null.</summary>
        static FrameworkElement GetItemContainer(ItemsControl owner, DependencyObject element)
        {
            while (element != null && element != owner)
            {
                if (element is FrameworkElement && ItemsControl.ItemsControlFromItemContainer(element) != null)
                {
                    return (FrameworkElement)element;
                }
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return null;
        }

        static void DragSource_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_DragInfo = null;
            ItemsControl owner = sender as ItemsControl;
            FrameworkElement container = owner == null ? null : GetItemContainer(owner, e.OriginalSource as DependencyObject);
            if (container == null)
            {
                return;
            }
            ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(container);
            m_DragInfo = new DragInfo
            {
                SourceItem = parent.ItemContainerGenerator.ItemFromContainer(container),
                SourceCollection = parent.ItemsSource ?? parent.Items,
                StartPoint = e.GetPosition(owner)
            };
        }

        static void DragSource_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            DragInfo dragInfo = m_DragInfo;
            if (dragInfo == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            Vector moved = e.GetPosition((IInputElement)sender) - dragInfo.StartPoint;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }
            m_DragInfo = null;
            System.Windows.DragDrop.DoDragDrop((DependencyObject)sender, new DataObject(DataFormat, dragInfo),
                DragDropEffects.Copy | DragDropEffects.Move);
        }

        /// <summary>Works out the target item, collection and insert index under the pointer.</summary>
        static DropInfo GetDropInfo(ItemsControl owner, DragEventArgs e)
        {
            DragInfo dragInfo = e.Data.GetData(DataFormat) as DragInfo;
            if (dragInfo == null)
            {
                return null;
            }
            DropInfo dropInfo = new DropInfo { DragInfo = dragInfo, Data = dragInfo.SourceItem, Effects = DragDropEffects.None };
            FrameworkElement container = GetItemContainer(owner, e.OriginalSource as DependencyObject);
            if (container == null)
            {
                // Empty space: append to the control's own list.
                dropInfo.TargetCollection = owner.ItemsSource ?? owner.Items;
                dropInfo.InsertIndex = owner.Items.Count;
                if (owner.Items.Count > 0)
                {
                    FrameworkElement last = owner.ItemContainerGenerator.ContainerFromIndex(owner.Items.Count - 1) as FrameworkElement;
                    if (last != null)
                    {
                        Rect r = last.TransformToAncestor(owner).TransformBounds(new Rect(last.RenderSize));
                        dropInfo.TargetBounds = new Rect(r.Left, r.Bottom, r.Width, 0);
                    }
                }
                return dropInfo;
            }

            ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(container);
            int index = parent.ItemContainerGenerator.IndexFromContainer(container);
            dropInfo.TargetItem = parent.ItemContainerGenerator.ItemFromContainer(container);
            dropInfo.TargetCollection = parent.ItemsSource ?? parent.Items;

            // A tree item's height includes its children: measure its header only.
            FrameworkElement header = container;
            if (container is Control && ((Control)container).Template != null)
            {
                header = ((Control)container).Template.FindName("PART_Header", container) as FrameworkElement ?? container;
            }
            double y = e.GetPosition(header).Y;
            double height = header.ActualHeight;
            dropInfo.NearTheTop = y < height * 0.25;
            dropInfo.NearTheBtm = y > height * 0.75;
            dropInfo.InsertIndex = dropInfo.NearTheBtm ? index + 1 : index;
            dropInfo.TargetBounds = header.TransformToAncestor(owner).TransformBounds(new Rect(header.RenderSize));
            return dropInfo;
        }

        static void DropTarget_PreviewDragOver(object sender, DragEventArgs e)
        {
            ItemsControl owner = sender as ItemsControl;
            // With no DropHandler set, this stub ignores the drag. The library falls back to its
            // default drop handler there, which moves or copies the item itself.
            IDropTarget handler = owner == null ? null : GetDropHandler(owner);
            DropInfo dropInfo = handler == null ? null : GetDropInfo(owner, e);
            if (dropInfo == null)
            {
                return;
            }
            handler.DragOver(dropInfo);
            e.Effects = dropInfo.Effects;
            e.Handled = true;
            ShowAdorner(owner, dropInfo);
        }

        static void DropTarget_PreviewDragLeave(object sender, DragEventArgs e)
        {
            ShowAdorner(null, null);
        }

        static void DropTarget_PreviewDrop(object sender, DragEventArgs e)
        {
            ItemsControl owner = sender as ItemsControl;
            // As in drag-over, a missing DropHandler means the drop does nothing here, unlike the
            // library's default handler.
            IDropTarget handler = owner == null ? null : GetDropHandler(owner);
            DropInfo dropInfo = handler == null ? null : GetDropInfo(owner, e);
            ShowAdorner(null, null);
            if (dropInfo == null)
            {
                return;
            }
            handler.Drop(dropInfo);
            e.Handled = true;
        }

        static void ShowAdorner(ItemsControl owner, DropInfo dropInfo)
        {
            if (m_Adorner != null)
            {
                AdornerLayer oldLayer = AdornerLayer.GetAdornerLayer(m_Adorner.AdornedElement);
                if (oldLayer != null)
                {
                    oldLayer.Remove(m_Adorner);
                }
                m_Adorner = null;
            }
            if (owner == null || dropInfo == null || dropInfo.Effects == DragDropEffects.None || dropInfo.DropTargetAdorner == null)
            {
                return;
            }
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(owner);
            if (layer != null)
            {
                m_Adorner = (DropTargetAdorner)Activator.CreateInstance(dropInfo.DropTargetAdorner,
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { owner, dropInfo }, null);
                layer.Add(m_Adorner);
            }
        }
    }

    /// <summary>Mark drawn over the drop target while dragging.</summary>
    public abstract class DropTargetAdorner : Adorner
    {
        internal DropInfo DropInfo;
        internal DropTargetAdorner(UIElement adornedElement, DropInfo dropInfo) : base(adornedElement)
        {
            DropInfo = dropInfo;
            IsHitTestVisible = false;
        }
    }

    /// <summary>A line above or below the target item (or below the last item).</summary>
    public class DropTargetInsertionAdorner : DropTargetAdorner
    {
        internal DropTargetInsertionAdorner(UIElement adornedElement, DropInfo dropInfo) : base(adornedElement, dropInfo) { }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect r = DropInfo.TargetBounds;
            double y = DropInfo.TargetItem != null && !DropInfo.NearTheBtm ? r.Top : r.Bottom;
            drawingContext.DrawLine(new Pen(Brushes.Gray, 2), new Point(r.Left, y), new Point(r.Right, y));
        }
    }

    /// <summary>A frame around the item the dragged one would go into.</summary>
    public class DropTargetHighlightAdorner : DropTargetAdorner
    {
        internal DropTargetHighlightAdorner(UIElement adornedElement, DropInfo dropInfo) : base(adornedElement, dropInfo) { }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRoundedRectangle(null, new Pen(Brushes.Gray, 2), DropInfo.TargetBounds, 2, 2);
        }
    }
}
