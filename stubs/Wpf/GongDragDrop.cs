// Stand-in for GongSolutions.Wpf.DragDrop (drag and drop between lists through view-model
// handlers), which no registry serves here, built on WPF's own DragDrop. A list with
// DragDrop.IsDragSource hands the item under the pointer to its IDragSource (DragHandler, else its
// DataContext), which sets the data and effects to drag; an element with DragDrop.IsDropTarget asks
// its IDropTarget (DropHandler, else its DataContext) whether it takes the data, highlights itself
// when the handler asks for it, and hands the dropped data to the handler.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
    public interface IDragSource
    {
        void StartDrag(DragInfo dragInfo);
    }

    public interface IDropTarget
    {
        void DragOver(DropInfo dropInfo);
        void DragOut(DropInfo dropInfo);
        void Drop(DropInfo dropInfo);
    }

    /// <summary>
    /// In the library, DropTargetAdorners is a class whose Highlight and Insert members are adorner
    /// types, and DropInfo.DropTargetAdorner is a Type. Here it is an enum without Insert, and only
    /// Highlight draws a frame.
    /// </summary>
    public enum DropTargetAdorners
    {
        None,
        Highlight
    }

    public class DragInfo
    {
        public DragInfo(object sourceItem)
        {
            SourceItem = sourceItem;
        }

        public object SourceItem { get; private set; }
        public object Data { get; set; }
        public DragDropEffects Effects { get; set; }
    }

    /// <summary>
    /// The library's DropInfo also carries the target item, the target collection, the insert index
    /// and the drag info. Here a handler gets only the dragged data.
    /// </summary>
    public class DropInfo
    {
        public DropInfo(object data)
        {
            Data = data;
        }

        public object Data { get; private set; }
        public DragDropEffects Effects { get; set; }
        public DropTargetAdorners DropTargetAdorner { get; set; }
    }

    public static class DragDrop
    {
        private const string DataFormat = "GongSolutions.Wpf.DragDrop";
        private static UIElement _dragSource;
        private static object _dragItem;
        private static Point _dragStart;
        private static Adorner _highlight;

        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, IsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, IsDropTargetChanged));

        public static readonly DependencyProperty DragHandlerProperty = DependencyProperty.RegisterAttached(
            "DragHandler", typeof(IDragSource), typeof(DragDrop));

        public static readonly DependencyProperty DropHandlerProperty = DependencyProperty.RegisterAttached(
            "DropHandler", typeof(IDropTarget), typeof(DragDrop));

        public static bool GetIsDragSource(UIElement element) => (bool)element.GetValue(IsDragSourceProperty);
        public static void SetIsDragSource(UIElement element, bool value) => element.SetValue(IsDragSourceProperty, value);
        public static bool GetIsDropTarget(UIElement element) => (bool)element.GetValue(IsDropTargetProperty);
        public static void SetIsDropTarget(UIElement element, bool value) => element.SetValue(IsDropTargetProperty, value);
        public static IDragSource GetDragHandler(UIElement element) => (IDragSource)element.GetValue(DragHandlerProperty);
        public static void SetDragHandler(UIElement element, IDragSource value) => element.SetValue(DragHandlerProperty, value);
        public static IDropTarget GetDropHandler(UIElement element) => (IDropTarget)element.GetValue(DropHandlerProperty);
        public static void SetDropHandler(UIElement element, IDropTarget value) => element.SetValue(DropHandlerProperty, value);

        private static void IsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.PreviewMouseLeftButtonDown -= SourceMouseDown;
            element.PreviewMouseMove -= SourceMouseMove;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += SourceMouseDown;
                element.PreviewMouseMove += SourceMouseMove;
            }
        }

        private static void IsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.AllowDrop = (bool)e.NewValue;
            element.DragEnter -= TargetDragOver;
            element.DragOver -= TargetDragOver;
            element.DragLeave -= TargetDragLeave;
            element.Drop -= TargetDrop;
            if ((bool)e.NewValue)
            {
                element.DragEnter += TargetDragOver;
                element.DragOver += TargetDragOver;
                element.DragLeave += TargetDragLeave;
                element.Drop += TargetDrop;
            }
        }

        private static void SourceMouseDown(object sender, MouseButtonEventArgs e)
        {
            var list = sender as ItemsControl;
            var container = list == null ? null : ItemsControl.ContainerFromElement(list, (DependencyObject)e.OriginalSource);
            _dragSource = (UIElement)sender;
            _dragItem = container == null ? null : list.ItemContainerGenerator.ItemFromContainer(container);
            _dragStart = e.GetPosition(_dragSource);
        }

        private static void SourceMouseMove(object sender, MouseEventArgs e)
        {
            if (sender != _dragSource || _dragItem == null || e.LeftButton != MouseButtonState.Pressed)
                return;
            var moved = e.GetPosition(_dragSource) - _dragStart;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            var source = _dragSource;
            var dragInfo = new DragInfo(_dragItem);
            _dragSource = null;
            var handler = GetDragHandler(source) ?? (source as FrameworkElement)?.DataContext as IDragSource;
            handler?.StartDrag(dragInfo);
            // When neither DragHandler nor the DataContext is an IDragSource, this stub starts no
            // drag. The library falls back to its default drag handler in that case.
            if (dragInfo.Data != null && dragInfo.Effects != DragDropEffects.None)
                System.Windows.DragDrop.DoDragDrop(source, new DataObject(DataFormat, dragInfo.Data), dragInfo.Effects);
        }

        private static DropInfo CallDropHandler(object sender, DragEventArgs e, Action<IDropTarget, DropInfo> call)
        {
            var target = (UIElement)sender;
            var dropInfo = new DropInfo(e.Data.GetDataPresent(DataFormat) ? e.Data.GetData(DataFormat) : null);
            var handler = GetDropHandler(target) ?? (target as FrameworkElement)?.DataContext as IDropTarget;
            if (handler != null)
                call(handler, dropInfo);
            e.Effects = dropInfo.Effects & e.AllowedEffects;
            e.Handled = true;
            return dropInfo;
        }

        private static void TargetDragOver(object sender, DragEventArgs e)
        {
            var dropInfo = CallDropHandler(sender, e, (handler, info) => handler.DragOver(info));
            Highlight((UIElement)sender, dropInfo.DropTargetAdorner == DropTargetAdorners.Highlight && e.Effects != DragDropEffects.None);
        }

        private static void TargetDragLeave(object sender, DragEventArgs e)
        {
            Highlight((UIElement)sender, false);
            CallDropHandler(sender, e, (handler, info) => handler.DragOut(info));
        }

        private static void TargetDrop(object sender, DragEventArgs e)
        {
            Highlight((UIElement)sender, false);
            CallDropHandler(sender, e, (handler, info) => handler.Drop(info));
        }

        private static void Highlight(UIElement element, bool on)
        {
            if (_highlight != null && (!on || _highlight.AdornedElement != element))
            {
                AdornerLayer.GetAdornerLayer(_highlight.AdornedElement)?.Remove(_highlight);
                _highlight = null;
            }
            var layer = on && _highlight == null ? AdornerLayer.GetAdornerLayer(element) : null;
            if (layer != null)
                layer.Add(_highlight = new HighlightAdorner(element));
        }

        private class HighlightAdorner : Adorner
        {
            public HighlightAdorner(UIElement element) : base(element)
            {
                IsHitTestVisible = false;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                drawingContext.DrawRectangle(null, new Pen(SystemColors.HighlightBrush, 2), new Rect(AdornedElement.RenderSize));
            }
        }
    }
}
