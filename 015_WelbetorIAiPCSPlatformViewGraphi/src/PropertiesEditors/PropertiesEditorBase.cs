using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <summary>
    /// This is the base page for component property editors. It sets properties through
    /// TypeDescriptor on either the single Component or on every SelectedObject inside one designer
    /// transaction.
    /// </summary>
    public class PropertiesEditorBase : Page, IWpfComponentEditorPage, ISupportUITypeEditor
    {
        /// <summary>
        /// Default value for suppressing exceptions on update
        /// </summary>
        private const bool DefaultHandleException = true;

        /// <summary>
        /// String To store the CategoryName option
        /// </summary>
        protected string categoryName;

        /// <summary>
        /// Collection to store property descriptors
        /// </summary>
        protected PropertyDescriptorCollection propertiesCollection;

        /// <summary>
        /// Property Description
        /// </summary>
        protected PropertyDescriptor property;

        /// <summary>
        /// Boolean to check whether PageInitialized or not
        /// </summary>
        protected bool isPageInitialized;

        /// <summary>
        /// Interface for Designing Surface
        /// </summary>
        protected IDesignerSurface designer;

        /// <summary>
        /// Default directory from which files could be opened
        /// </summary>
        protected static string initialDirectory = @"C:\";

        /// <summary>
        /// This is a string collection resource of directory filter options
        /// from which particular file type could be filtered while enquiring in a directory  
        /// </summary>
        protected static string directoryFilter = "Bitmap Files (*.bmp)|*.bmp;" +
            @"|JPEG (*.jpg;*.jpeg;*.jpe;*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif " +
            "|GIF (*gif)|*gif;|PNG (*.png)|*.png;|All Files (*.*)|*.*";

        /// <summary>
        /// Type name of the SoftKey component
        /// </summary>
        protected static string nameSoftKey = "SoftKey";

        /// <summary>
        /// Name of the current push button property
        /// </summary>
        protected static string propertyCurrentPushButton = "CurrentPushButton";

        /// <summary>
        /// Name of the current index property
        /// </summary>
        private static string propertyCurrentIndex = "CurrentIndex";

        /// <summary>
        /// Name of the method updating a button property
        /// </summary>
        private static string methodUpdateButtonProperty = "UpdateButtonProperty";

        /// <summary>
        /// Whether the default properties are shown
        /// </summary>
        public static bool IsDefaultProperties = false;

        /// <summary>
        /// Name of the textures directory
        /// </summary>
        protected static string texturesDirectory = "textures";

        /// <summary>
        /// List of components
        /// </summary>
        private IList<object> components;

        /// <summary>
        /// Object to store bindable component 
        /// </summary>
        private object component;

        /// <summary>
        /// Integer Type of valid index values
        /// </summary>
        private int seriesIndex;

        /// <summary>
        /// Type Name of property
        /// </summary>
        private string propertyName;

        /// <summary>
        /// Boolean to check whether Editor Enabled or Not
        /// </summary>
        private bool isEditor;

        /// <summary>
        /// This is in content to store a selected object 
        /// </summary>
        private object[] selectedObjects;

        /// <summary>
        /// PropertyDescriptor
        /// </summary>
        private PropertyDescriptor propertyDescriptor;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PropertiesEditorBase()
        {
            this.Loaded += new RoutedEventHandler(this.PropertiesEditorBase_Loaded);
            this.Unloaded += new RoutedEventHandler(this.PropertiesEditorBase_Unloaded);
        }

        /// <summary>
        /// To Invoke the property Event handler 
        /// when the property editor is unloaded.
        /// </summary>
        public void PropertiesEditorBase_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.designer != null)
            {
                // Removing a new delegate instance works because delegate equality compares target
                // and method. This matches the handler added in Loaded.
                this.designer.ComponentChanged -= new ComponentChangedEventHandler(this.designer_ComponentChanged);
            }
        }

        /// <summary>
        ///  Invoke the property Event handler 
        ///  when the property editor is loaded.
        /// </summary>
        public void PropertiesEditorBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Load only subscribes and never checks for an existing subscription. A Loaded event
            // without an Unloaded event in between would add a second handler.
            if (!IsDefaultProperties)
            {
                if (this.designer != null)
                {
                    this.designer.ComponentChanged += new ComponentChangedEventHandler(this.designer_ComponentChanged);
                }
            }

            this.InitializeProperty();
        }

        /// <summary>
        /// Gets or sets the set of components being bound
        /// by this editor.
        /// </summary>
        public IList<object> Components
        {
            get
            {
                return this.components;
            }

            set
            {
                // The value must be non-empty, because element 0 becomes Component. An empty list
                // throws.
                this.components = value;
                this.Component = this.components[0];
            }
        }

        /// <summary>
        /// Gets or sets the component being bound
        /// by this editor.
        /// </summary>
        public object Component
        {
            get
            {
                return this.component;
            }

            set
            {
                this.component = value;

                // If the component is not ColorPicker Object then Update Designer
                if (!this.component.GetType().Name.Equals("ColorPicker"))
                {
                    this.designer = DesignerManager.Instance.GetDesigner(this.component);
                }

                // This rebinds the property descriptors to the new component. Pages that override
                // InitializeProperty run here too.
                this.InitializeProperty();
            }
        }

        /// <summary>
        /// To Invoke while the designer has been changed.
        /// </summary>
        protected virtual void designer_ComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs args)
        {
            this.InitializeProperty();
        }

        /// <summary>
        /// Gets or sets a value of SeriesIndex
        /// </summary>
        public int SeriesIndex
        {
            get
            {
                return this.seriesIndex;
            }

            set
            {
                this.seriesIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value of PropertyName
        /// </summary>
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }

            set
            {
                this.propertyName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value of 
        /// IsPropertyEditor 
        /// to set or check whether editor is Enabled or not
        /// </summary>
        public bool IsPropertyEditor
        {
            get
            {
                return this.isEditor;
            }

            set
            {
                this.isEditor = value;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedObjects
        /// </summary>
        /// <value>The array of selected objects.</value>
        public object[] SelectedObjects
        {
            get
            {
                return this.selectedObjects;
            }

            set
            {
                this.selectedObjects = value;
            }
        }

        /// <summary>
        /// Initialize the bind of the component to the controls
        /// in the property page(s).
        /// This method is invoked by WpfComponentEditorFrames
        /// when the properties editor is activated.
        /// </summary>
        public virtual void InitializeProperty()
        {
            // This caches the descriptors of Component only. Update and GetProperty rely on this
            // collection, so it must be refreshed after the component changes.
            this.propertiesCollection = TypeDescriptor.GetProperties(this.Component);
        }

        /// <summary>
        /// To Update the value for particular property descriptor
        /// </summary>
        public void Update(string propertyName, double value)
        {
            // Exceptions should be suppressed, so that if something goes
            // wrong, the user does not get an unhandled exception
            this.Update(propertyName, value, PropertiesEditorBase.DefaultHandleException);
        }

        /// <summary>
        /// Update the specified property to the designer.
        /// </summary>
        /// <param name="propertyName">Property name to update</param>
        /// <param name="value">New value</param>
        /// <param name="isSuppressException">Set true if exception handling is required</param>
        public void Update(string propertyName, double value, bool isSuppressException)
        {
            // Multi-select mode applies only when this is a property editor with a selection.
            // Otherwise the single Component is updated using the cached descriptors.
            if (this.IsPropertyEditor && this.SelectedObjects != null)
            {
                ITransaction trans = null;
                // A new transaction is opened only when none is active. An outer transaction is
                // left for its owner to commit.
                if (!this.designer.TransactionManager.InTransaction)
                {
                    trans = this.designer.TransactionManager.CreateTransaction("Update Multiple Components");
                }

                try
                {
                    // Every iteration repeats the SoftKey check against Component, not
                    // SelectedObjects[i]. For a SoftKey with a current button,
                    // UpdateButtonProperty runs once per selected object on the same component.
                    for (int i = 0; i < this.SelectedObjects.Length; i++)
                    {
                        if (this.IsSoftKey() && this.GetSoftKeyPushButton() != null)
                        {
                            MethodInfo method =
                                Component.GetType().GetMethod(
                                PropertiesEditorBase.methodUpdateButtonProperty);
                            // The parameters are CurrentIndex (parsed from its string form), the
                            // property name and the value. UpdateButtonProperty must accept that
                            // parameter order.
                            object[] parameters = new object[]
                            {
                                int.Parse(this.GetProperty(
                                PropertiesEditorBase.propertyCurrentIndex).ToString()),
                                propertyName,
                                value
                            };
                            method.Invoke(this.Component, parameters);
                        }
                        else
                        {
                            // This overwrites the cached collection with the descriptors of the
                            // last selected object handled. Later single-component calls use that
                            // collection.
                            this.propertiesCollection = TypeDescriptor.GetProperties(this.SelectedObjects[i]);
                            this.property = this.propertiesCollection.Find(propertyName, false);
                            if (this.property != null)
                            {
                                if (isSuppressException)
                                {
                                    try
                                    {
                                        this.property.SetValue(this.SelectedObjects[i], value);
                                    }
                                    catch (Exception e)
                                    {
                                        // With suppression on, a failed set is reported and the
                                        // loop continues, so the other objects are still updated
                                        // and committed.
                                        MessageBox.Show(e.ToString());
                                    }
                                }
                                else
                                {
                                    this.property.SetValue(this.SelectedObjects[i], value);
                                }
                            }
                            else
                            {
                                // A property missing on any selected object aborts the loop, and
                                // the catch block below cancels the transaction. Any
                                // exception that escapes the loop also cancels it.
                                throw new KeyNotFoundException(
                                    Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
                            }
                        }
                    }

                    // The commit happens only after every object has been processed.
                    if (trans != null)
                    {
                        trans.Commit();
                    }
                }
                catch (Exception)
                {
                    if (trans != null && trans.IsActive)
                    {
                        trans.Cancel();
                    }

                    throw;
                }
            }
            else
            {
                // This uses the collection as last cached, which may belong to another object
                // after a multi-select update.
                this.property = this.propertiesCollection.Find(propertyName, false);
                if (this.property != null)
                {
                    if (isSuppressException)
                    {
                        try
                        {
                            this.property.SetValue(this.Component, value);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }
                    else
                    {
                        this.property.SetValue(this.Component, value);
                    }
                }
                else
                {
                    throw new KeyNotFoundException(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
                }
            }
        }

        /// <summary>
        /// To Update the value for particular property descriptor
        /// </summary>
        public void Update(string propertyName, int value)
        {
            // Exceptions should be suppressed, so that if something goes
            // wrong, the user does not get an unhandled exception
            this.Update(propertyName, value, PropertiesEditorBase.DefaultHandleException);
        }

        /// <summary>
        /// Update the specified property to the designer.
        /// </summary>
        /// <param name="propertyName">Property name to update</param>
        /// <param name="value">New value</param>
        /// <param name="isSuppressException">Set true if exception handling is required</param>
        public void Update(string propertyName, int value, bool isSuppressException)
        {
            // The int, Visibility and LabelOrientation overloads have no multi-select path. They
            // always write to Component only.
            this.property = this.propertiesCollection.Find(propertyName, false);
            if (this.property != null)
            {
                if (isSuppressException)
                {
                    try
                    {
                        this.property.SetValue(this.Component, value);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
                else
                {
                    this.property.SetValue(this.Component, value);
                }
            }
            else
            {
                throw new KeyNotFoundException(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
            }
        }

        /// <summary>
        /// To Update the value for particular property descriptor
        /// </summary>
        public void Update(string propertyName, System.Windows.Visibility value)
        {
            // Exceptions should be suppressed, so that if something goes
            // wrong, the user does not get an unhandled exception
            this.Update(propertyName, value, PropertiesEditorBase.DefaultHandleException);
        }

        /// <summary>
        /// Update the specified property to the designer.
        /// </summary>
        /// <param name="propertyName">Property name to update</param>
        /// <param name="value">New value</param>
        /// <param name="isSuppressException">Set true if exception handling is required</param>
        public void Update(string propertyName, System.Windows.Visibility value, bool isSuppressException)
        {
            this.property = this.propertiesCollection.Find(propertyName, false);
            if (this.property != null)
            {
                if (isSuppressException)
                {
                    try
                    {
                        this.property.SetValue(this.Component, value);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
                else
                {
                    this.property.SetValue(this.Component, value);
                }
            }
            else
            {
                throw new KeyNotFoundException(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
            }
        }

        /// <summary>
        /// To Update the value for particular property descriptor
        /// </summary>
        public void Update(string propertyName, LabelOrientation value)
        {
            // Exceptions should be suppressed, so that if something goes
            // wrong, the user does not get an unhandled exception
            this.Update(propertyName, value, PropertiesEditorBase.DefaultHandleException);
        }

        /// <summary>
        /// Update the specified property to the designer.
        /// </summary>
        /// <param name="propertyName">Property name to update</param>
        /// <param name="value">New value</param>
        /// <param name="isSuppressException">Set true if exception handling is required</param>
        public void Update(string propertyName, LabelOrientation value, bool isSuppressException)
        {
            this.property = this.propertiesCollection.Find(propertyName, false);
            if (this.property != null)
            {
                if (isSuppressException)
                {
                    try
                    {
                        this.property.SetValue(this.Component, value);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
                else
                {
                    this.property.SetValue(this.Component, value);
                }
            }
            else
            {
                throw new KeyNotFoundException(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
            }
        }

        /// <summary>
        /// To Update the value for particular property descriptor
        /// </summary>
        public void Update(string propertyName, object value)
        {
            // Exceptions should be suppressed, so that if something goes
            // wrong, the user does not get an unhandled exception.
            this.Update(propertyName, value, PropertiesEditorBase.DefaultHandleException);
        }

        /// <summary>
        /// Update the specified property to the designer.
        /// </summary>
        /// <param name="propertyName">Property name to update</param>
        /// <param name="value">New value</param>
        /// <param name="isSuppressException">Set true if exception handling is required</param>
        public void Update(string propertyName, object value, bool isSuppressException)
        {
            // This matches the double overload except that suppressed errors show only e.Message.
            if (this.IsPropertyEditor && this.SelectedObjects != null)
            {
                ITransaction trans = null;
                if (!this.designer.TransactionManager.InTransaction)
                {
                    trans = this.designer.TransactionManager.CreateTransaction("Update Multiple Components");
                }

                try
                {
                    for (int i = 0; i < this.SelectedObjects.Length; i++)
                    {
                        if (IsSoftKey() && this.GetSoftKeyPushButton() != null)
                        {
                            MethodInfo method =
                                this.Component.GetType().GetMethod(
                                PropertiesEditorBase.methodUpdateButtonProperty);
                            object[] parameters = new object[]
                            {
                                int.Parse(this.GetProperty(
                                PropertiesEditorBase.propertyCurrentIndex).ToString()),
                                propertyName,
                                value
                            };
                            method.Invoke(this.Component, parameters);
                        }
                        else
                        {
                            this.propertiesCollection = TypeDescriptor.GetProperties(this.SelectedObjects[i]);
                            this.property = this.propertiesCollection.Find(propertyName, false);
                            if (this.property != null)
                            {
                                if (isSuppressException)
                                {
                                    try
                                    {
                                        this.property.SetValue(this.SelectedObjects[i], value);
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show(e.Message);
                                    }
                                }
                                else
                                {
                                    this.property.SetValue(this.SelectedObjects[i], value);
                                }
                            }
                            else
                            {
                                throw new KeyNotFoundException(
                                    Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
                            }
                        }
                    }

                    if (trans != null)
                    {
                        trans.Commit();
                    }
                }
                catch (Exception)
                {
                    if (trans != null && trans.IsActive)
                    {
                        trans.Cancel();
                    }

                    throw;
                }
            }
            else
            {
                this.property = this.propertiesCollection.Find(propertyName, false);
                if (this.property != null)
                {
                    if (isSuppressException)
                    {
                        try
                        {
                            this.property.SetValue(this.Component, value);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }
                    else
                    {
                        this.property.SetValue(this.Component, value);
                    }
                }
                else
                {
                    throw new KeyNotFoundException(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.KeyNotFoundException_PropertyNotFound);
                }
            }
        }

        /// <summary>
        /// To Get the property Object
        /// </summary>
        /// <param name="propertyName">Type of variable</param>
        /// <returns>Property Value of Object</returns>
        public object GetProperty(string propertyName)
        {
            // The lookup uses the cached descriptors but reads from Component. It returns null
            // when the property is absent.
            this.property = this.propertiesCollection.Find(propertyName, false);
            if (this.property != null)
            {
                return this.property.GetValue(this.Component);
            }

            return null;
        }

        /// <summary>
        /// To Update the value for particular property descriptor
        /// </summary>
        public void UpdateNumericUpDownValue(NumericUpDown numericUpDown, string propertyName)
        {
            // NumericUpDown.Value goes through the Update overload chosen for its compile-time
            // type, with exceptions suppressed.
            this.Update(propertyName, numericUpDown.Value);
        }

        /// <summary>
        /// To Get Current State of PushButton
        /// </summary>
        /// <returns>Object PushButton</returns>
        public object GetSoftKeyPushButton()
        {
            object pushButton = null;
            if (this.IsSoftKey())
            {
                // The collection is refreshed so that CurrentPushButton is looked up on the
                // component itself and not on a selected object.
                this.propertiesCollection = TypeDescriptor.GetProperties(this.Component);
                pushButton = this.GetProperty(PropertiesEditorBase.propertyCurrentPushButton);
            }

            return pushButton;
        }

        /// <summary>
        /// To check whether PushButton object is activated or not
        /// </summary>
        /// <returns>Boolean value of Yes or No</returns>
        public bool IsSoftKey()
        {
            bool isSoftKey = false;
            // The match is on the exact short type name "SoftKey". Subclasses with other names do
            // not qualify.
            if (this.Component.GetType().Name.Equals(PropertiesEditorBase.nameSoftKey))
            {
                isSoftKey = true;
            }

            return isSoftKey;
        }

        /// <summary>
        /// To Get Directory
        /// </summary>
        /// <returns>String Value of directory</returns>
        public static string GetTexturesDirectory()
        {
            string texturesPath = (ProductEnvironment.GetGraphicPackageDataPath() + "\\"
                + PropertiesEditorBase.texturesDirectory);
            // Backslashes are turned into forward slashes. For example, "D:\\pkg\\data" becomes
            // "D:/pkg/data/textures".
            texturesPath = texturesPath.Replace("\\", "/");
            return texturesPath;
        }

        /// <summary>
        /// To Highlight the text in  the textbox
        /// </summary>
        /// <param name="textbox">Object of TextBox</param>
        public static void HighlightInput(TextBox textbox)
        {
            textbox.Focus();
            textbox.SelectAll();
        }

        /// <summary>
        /// To Save data modified in other pages
        /// </summary>
        public void SavePendingChanges()
        {
        }

        /// <summary>
        /// Gets or sets the PropertyDescriptor
        /// </summary>
        public PropertyDescriptor PropertyDescriptor
        {
            get
            {
                return this.propertyDescriptor;
            }

            set
            {
                this.propertyDescriptor = value;
            }
        }

        /// <summary>
        /// Gets a CategoryName.
        /// </summary>
        public string CategoryName
        {
            get
            {
                // If this is a child property editor created by this class
                // derive the title from the PropertyDescriptor
                if (IsPropertyEditor && this.propertyDescriptor != null)
                {
                    // Child editors use the localized name of their bound property as the title.
                    return PropertiesEditorBase.GetLocalizedPropertyDisplayName(
                        this.Component, this.propertyDescriptor.Name);
                }
                else
                {
                    // Otherwise return Name or ProperytName defined in derived class
                    return categoryName;
                }
            }
        }

        /// <summary>
        /// To Check whether To which type the file belongs
        /// </summary>
        /// <param name="path">Ad loc of the file</param>
        /// <returns>Boolean value of trur or false based on whether it texture path or not</returns>
        public static bool IsTexture(string path)
        {
            bool isTexture = false;
            // The path must be an absolute URI or file path, otherwise the Uri constructor throws.
            // Only the file name is tested for the texture prefix.
            Uri myUri = new Uri(path);
            FileInfo info = new FileInfo(myUri.LocalPath);
            if (info.Name.Contains(ComponentConstants.TexturePrefix))
            {
                isTexture = true;
            }

            return isTexture;
        }

        /// <summary>
        /// To Get localized values for the property display name
        /// </summary>
        /// <param name="component">Component instance</param>
        /// <param name="propertyName">Property name</param>
        /// <returns>Display Name from resource file if found, or the PropertyName if not found</returns>
        public static string GetLocalizedPropertyDisplayName(object component, string propertyName)
        {
            // The lookup tries the key "<TypeName>_<propertyName>" first and then
            // "<propertyName>". If both fail, the plain name is returned. For example, a SoftKey
            // "Text" property tries "SoftKey_Text" and then "Text".
            string localizedPropertyName = string.Empty;
            try
            {
                // Get the localized string from resources and use that for the Display name.
                // If the resource string is not found, use the original name
                localizedPropertyName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(
                    component.GetType().Name + "_" + propertyName, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);
                if (localizedPropertyName == null)
                {
                    localizedPropertyName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(propertyName, Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);
                }
            }
            catch (System.ArgumentNullException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
            catch (System.Resources.MissingManifestResourceException)
            {
            }

            // A null or empty resource value both fall back to the property name.
            if (string.IsNullOrEmpty(localizedPropertyName))
            {
                // No display name resource found, return the original value
                localizedPropertyName = propertyName;
            }

            return localizedPropertyName;
        }

        /// <summary>
        /// To Get localized values for the property display name
        /// </summary>
        /// <param name="type">Type of the enum. ex. typeof(LabelOrientation))
        /// </param>
        /// <param name="value">Enum value</param>
        /// <returns>Display Name from resource file if found, or the enum Value if not found</returns>
        public static string GetLocalizedEnumDisplayName(Type type, object value)
        {
            // This follows the same scheme as the property names: "<EnumType>_<value>", then
            // "<value>", then value.ToString(). A null value throws a NullReferenceException
            // outside the caught types.
            string localizedName = string.Empty;
            try
            {
                // Get the localized string from resources and use that for the Display name.
                // If the resource string is not found, use the original name
                localizedName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(
                    type.Name + "_" + value.ToString(), Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);
                if (localizedName == null)
                {
                    localizedName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ResourceManager.GetString(value.ToString(), Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.Culture);
                }
            }
            catch (System.ArgumentNullException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
            catch (System.Resources.MissingManifestResourceException)
            {
            }

            if (string.IsNullOrEmpty(localizedName))
            {
                // No display name resource found, return the original name.
                localizedName = value.ToString();
            }

            return localizedName;
        }
    }
}
