// Stand-in for the phone's System.Windows.Controls: only what Numbered uses, no layout or drawing.
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new List<UIElement>();
        }

        /// <summary>
        /// Unlike Silverlight's Children, adding to this list does not set the child's Parent;
        /// RadioButton needs Parent, and XamlReader sets it.
        /// </summary>
        public List<UIElement> Children { get; private set; }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>
        /// What a finger on the screen does to the button.
        /// </summary>
        public void Tap()
        {
            OnClick();
        }

        protected virtual void OnClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    /// <summary>
    /// Checking one unchecks the radio buttons that share its parent.
    /// </summary>
    public class RadioButton : ButtonBase
    {
        private bool? isChecked = false;

        public bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                // Only buttons under the same panel are grouped here, whereas Silverlight also
                // groups radio buttons by GroupName.
                if (value == true && Parent is Panel)
                {
                    foreach (UIElement other in ((Panel)Parent).Children)
                    {
                        if (other != this && other is RadioButton)
                            ((RadioButton)other).isChecked = false;
                    }
                }
            }
        }

        protected override void OnClick()
        {
            IsChecked = true;
            base.OnClick();
        }
    }
}
