using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValraDor.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A group box of a tab template whose preview images differ from the tab's own. While the
    /// mouse is over it, it runs MouseEnterCommand, and on leaving MouseLeaveCommand, each with
    /// itself as parameter; DisplayImage and DisplayImageSecondary are the suffixes of the 2D and
    /// 3D images to show.
    /// </summary>
    public class UiGroupCaption : GroupBox
    {
        public static readonly DependencyProperty DisplayImageProperty = DependencyProperty.Register(
            nameof(DisplayImage), typeof(string), typeof(UiGroupCaption));

        public static readonly DependencyProperty DisplayImageSecondaryProperty = DependencyProperty.Register(
            nameof(DisplayImageSecondary), typeof(string), typeof(UiGroupCaption));

        public static readonly DependencyProperty MouseEnterCommandProperty = DependencyProperty.Register(
            nameof(MouseEnterCommand), typeof(ICommand), typeof(UiGroupCaption));

        public static readonly DependencyProperty MouseLeaveCommandProperty = DependencyProperty.Register(
            nameof(MouseLeaveCommand), typeof(ICommand), typeof(UiGroupCaption));

        public string DisplayImage { get => (string)GetValue(DisplayImageProperty); set => SetValue(DisplayImageProperty, value); }

        public string DisplayImageSecondary { get => (string)GetValue(DisplayImageSecondaryProperty); set => SetValue(DisplayImageSecondaryProperty, value); }

        public ICommand MouseEnterCommand { get => (ICommand)GetValue(MouseEnterCommandProperty); set => SetValue(MouseEnterCommandProperty, value); }

        public ICommand MouseLeaveCommand { get => (ICommand)GetValue(MouseLeaveCommandProperty); set => SetValue(MouseLeaveCommandProperty, value); }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            MouseEnterCommand?.Execute(this);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            MouseLeaveCommand?.Execute(this);
        }
    }
}
