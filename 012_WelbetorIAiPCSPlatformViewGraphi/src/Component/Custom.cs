using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Custom component properties: the comment the user writes for a component.
    /// </summary>
    public class Custom
    {
        /// <summary>
        /// Attached so that any element can carry a comment. Empty unless set.
        /// </summary>
        public static readonly DependencyProperty CommentProperty =
            DependencyProperty.RegisterAttached("Comment", typeof(string),
            typeof(Custom), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Component comment.
        /// </summary>
        public static string GetComment(DependencyObject obj)
        {
            return (string)obj.GetValue(CommentProperty);
        }

        /// <summary>
        /// Component comment.
        /// </summary>
        public static void SetComment(DependencyObject obj, string value)
        {
            obj.SetValue(CommentProperty, value);
        }
    }
}
