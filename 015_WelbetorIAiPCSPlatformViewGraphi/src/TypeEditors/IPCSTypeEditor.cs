/*
 * Property-grid editor for WPF brush, color and effect properties. PaintValue calls GetValues,
 * which turns the current WPF value into a System.Drawing brush plus an optional localized label,
 * and draws both into the grid's preview box. GetPaintValueSupported allows this for every type
 * except ones named FontFamily or BitmapEffect. For the full editor, GetComponentEditorPages picks
 * one page by the property type's simple name, and GetEditorDialogTitle names the dialog after the
 * property. The colors field is shared between calls: the gradient and drawing-brush branches of
 * GetValues overwrite it, and nothing resets it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Resources;

using System.Drawing.Drawing2D;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors
{
    public class IPCSTypeEditor : WpfComponentUITypeEditor
    {

        private static string propertyFontFamily = "FontFamily";

        private static string propertyBrush = "Brush";
        private static string propertyColor = "Color";

        /// <summary>
        /// Starts as black and white; GetValues replaces it with the array read from a gradient or
        /// drawing brush, so after such a call it holds that brush's colors.
        /// </summary>
        SolidColorBrush[] colors = new SolidColorBrush[] { System.Windows.Media.Brushes.Black, System.Windows.Media.Brushes.White };

        #region PropertyValueUIHandler method override

        /// <summary>
        /// Paints the value.
        /// </summary>
        /// <param name="e">The e.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            base.PaintValue(e);
            // values[0] is the label text or null, and values[1] is the brush; the bounds are
            // passed so gradient brushes span the preview box.
            object[] values = GetValues(e.Value, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            if (values[0] != null)
            {
                // The label starts 30 pixels in and is centred by subtracting 6 from half the box
                // height, e.g. a box 16 high puts it at y = 2.
                e.Graphics.DrawString(
                    values[0].ToString(),
                    new Font("Arial", 8),
                    new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    30,
                    (e.Bounds.Height / 2) - 6);

            }

            // values[1] is never null, since GetValues starts from a white brush, so this cast and
            // fill run for every value.
            e.Graphics.FillRectangle(
                (System.Drawing.Brush)values[1],
                e.Bounds.X,
                e.Bounds.Y,
                e.Bounds.Width,
                e.Bounds.Height
                );
        }

        /// <summary>
        /// Gets a value indicating whether [paint value supported] [the specified context].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        ///   <c>true</c> if [paint value supported] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Only the property type is checked, and the context must carry a PropertyDescriptor.
            return GetPaintValueSupport(context.PropertyDescriptor.PropertyType);
        }

        /// <summary>
        /// Returns a two-element array: [0] is a label for gradient, pattern, picture or texture
        /// values and null otherwise, and [1] is a GDI+ brush. A null value, or any type not
        /// matched below, yields a white brush with no label.
        /// </summary>
        public object[] GetValues(object value, int x, int y, int width, int height)
        {
            System.Drawing.Brush paintBrush = System.Drawing.Brushes.White;
            System.Drawing.ColorConverter cc = new System.Drawing.ColorConverter();
            DisplayPropertiesEditorBase dpeb = new DisplayPropertiesEditorBase();
            string text = null;
            if (value != null)
            {
                // Types are compared exactly, so subclasses of these brush types fall through to
                // the white default.
                if (value.GetType().Equals(typeof(System.Windows.Media.Color)))
                {
                    System.Windows.Media.Color Color = (System.Windows.Media.Color)value;
                    // WPF colors reach GDI+ through their string form, which ColorConverter parses
                    // back into a System.Drawing.Color.
                    paintBrush = new System.Drawing.SolidBrush((System.Drawing.Color)cc.ConvertFromString(Color.ToString()));
                }
                else if (value.GetType().Equals(typeof(System.Windows.Media.SolidColorBrush)))
                {
                    SolidColorBrush scb = (SolidColorBrush)value;
                    paintBrush = new System.Drawing.SolidBrush((System.Drawing.Color)cc.ConvertFromString(scb.Color.ToString()));
                }
                else if (value.GetType().Equals(typeof(System.Windows.Media.LinearGradientBrush)))
                {
                    colors = dpeb.GetGradientBrushColors((System.Windows.Media.Brush)value);
                    // Linear and radial gradients are both previewed as a two-colour linear
                    // gradient over the preview box; only the direction (horizontal here, forward
                    // diagonal below) and the label differ.
                    paintBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(x, y, width, height),
                        (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString()),
                        (System.Drawing.Color)cc.ConvertFromString(colors[1].Color.ToString()),
                        LinearGradientMode.Horizontal);
                    text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_LinearGradient;
                }
                else if (value.GetType().Equals(typeof(System.Windows.Media.RadialGradientBrush)))
                {
                    colors = dpeb.GetGradientBrushColors((System.Windows.Media.Brush)value);
                    paintBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(x, y, width, height),
                        (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString()),
                        (System.Drawing.Color)cc.ConvertFromString(colors[1].Color.ToString()),
                        LinearGradientMode.ForwardDiagonal);
                    text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_RadialGradient;
                }
                else if (value.GetType().Equals(typeof(System.Windows.Media.DrawingBrush)))
                {
                    // colors[0] and colors[1] are read by both group sub-branches below and are
                    // not used in the non-group branch.
                    colors = dpeb.GetDrawingBrushColors((System.Windows.Media.Brush)value);
                    DrawingBrush brush = (System.Windows.Media.DrawingBrush)value;
                    if (brush.Drawing.GetType().Equals(typeof(System.Windows.Media.DrawingGroup)))
                    {
                        DrawingGroup group = (DrawingGroup)brush.Drawing;
                        // The group's second child is taken as the filled geometry, and its brush
                        // type selects a path-gradient or hatch preview.
                        GeometryDrawing geometry = (GeometryDrawing)group.Children[1];

                        if (geometry.Brush.GetType().Equals(typeof(System.Windows.Media.LinearGradientBrush)))
                        {
                            // The corners span 0,0 to width,height and do not use x and y.
                            PointF[] points = new PointF[]
                            {
                              new PointF(0,0),
                              new PointF(width,0),
                              new PointF(width,height),
                              new PointF(0,height)
                            };
                            PathGradientBrush pgb = new PathGradientBrush(points);

                            // All four edges take colors[0] and the centre takes colors[1], which
                            // is placed at the bottom-left corner, so the second colour spreads
                            // from there.
                            pgb.SurroundColors = new System.Drawing.Color[]
                            {
                              (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString()),
                              (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString()),
                              (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString()),
                              (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString())
                            };
                            pgb.CenterColor = (System.Drawing.Color)cc.ConvertFromString(colors[1].Color.ToString());
                            pgb.CenterPoint = new PointF(0, height);
                            
                            paintBrush = pgb;
                            text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_PathGradient;
                        }
                        else
                        {
                            // Any other inner brush is shown as a light upward-diagonal hatch,
                            // with colors[0] as the foreground over colors[1].
                            paintBrush = new HatchBrush(HatchStyle.LightUpwardDiagonal,
                                (System.Drawing.Color)cc.ConvertFromString(colors[0].Color.ToString()),
                                (System.Drawing.Color)cc.ConvertFromString(colors[1].Color.ToString()));
                            text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_Pattern;
                        }
                    }
                    else
                    {
                        // A drawing brush whose drawing is not a group is shown as a transparent
                        // fill labelled as a picture.
                        paintBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Transparent);
                        text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_Picture;
                    }
                }
                else if (value.GetType().Equals(typeof(System.Windows.Media.ImageBrush)))
                {
                    ImageBrush imgBrush = (ImageBrush)value;
                    if (imgBrush.ImageSource != null)
                    {
                        // The image source's string form is parsed as an absolute URI, and its
                        // local path is used below to load the file.
                        string path = imgBrush.ImageSource.ToString();
                        Uri imageURI = new Uri(path);
                        // A path containing the textures directory, or one that IsTexture accepts,
                        // is labelled a texture; any other image is labelled a picture.
                        if (path.Contains(PropertiesEditorBase.GetTexturesDirectory()) || PropertiesEditorBase.IsTexture(path))
                        {
                            text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_Texture;
                        }
                        else
                        {
                            text = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Color_Picture;
                        }
                        // The image file is loaded from disk on every call and used as a texture
                        // brush, which tiles by default.
                        paintBrush = new System.Drawing.TextureBrush(System.Drawing.Image.FromFile(imageURI.LocalPath));
                    }
                }

            }

            object[] ret = new object[2];
            ret[0] = text;
            ret[1] = paintBrush;
            return ret;
        }


        public bool GetPaintValueSupport(Type type)
        {
            // Comparison is by simple type name, so a type called FontFamily or BitmapEffect in
            // any namespace gets no preview, and all other types do.
            if (type.Name.Equals(propertyFontFamily) || type.Name.Equals("BitmapEffect"))
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Gets the component editor pages.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="propertyDescriptor">The property descriptor.</param>
        /// <returns></returns>
        protected override System.Windows.Controls.Page[] GetComponentEditorPages(
            object component, PropertyDescriptor propertyDescriptor)
        {
            Type propertyType = propertyDescriptor.PropertyType;
            // The array always has one element, which stays null when no page matches rather than
            // the array being empty.
            Page[] retPages = new Page[] { null };
            PropertiesEditorBase page = null;

            // Brush and Color share the general display page, and BitmapEffect gets the shadow
            // page.
            if (propertyType.Name.Equals(propertyBrush) || propertyType.Name.Equals(propertyColor))
            {
                page = new GeneralDisplayPropertyPage();
            }
            else if (propertyType.Name.Equals("BitmapEffect"))
            {
                page = new ShadowPropertyPage();
            }
            else
            {
                page = null;
            }
            
            retPages[0] = page;
            if (page != null)
            {
                // Only a created page is configured, and PropertyName takes the descriptor's name,
                // not its type name.
                page.SeriesIndex = -1;
                page.PropertyName = propertyDescriptor.Name;
            }
            return retPages;
        }

        #region Localizing

        /// <summary>
        /// Editors dont support to get global data instance. And also the dialog does not have a property data.
        /// So this method will always returns true to show the editor header panel only. It is needed when the editor
        /// physically gets the property data from the component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="propertyDescriptor">The property descriptor.</param>
        /// <returns></returns>
        protected override bool GetIsGroupComponentSupported(object component, PropertyDescriptor propertyDescriptor)
        {
            return true;
        }



        protected override string GetEditorDialogTitle(object component, PropertyDescriptor propertyDescriptor)
        {
            // The title format resource is filled with the property's localized display name,
            // looked up from the component and the property's name.
            return Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.IPCSTypeEditor_EditorDialogTitleFormat(
          Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors.PropertiesEditorBase.GetLocalizedPropertyDisplayName(component, propertyDescriptor.Name));
        }

        #endregion
    }
}
