/*
 * A class-level attribute that supplies a component's display name, description and icon to the
 * designer. The constructor builds a ResourceManager over "<assembly>.Properties.Resources" in the
 * given type's assembly. It resolves the name and description at once, falling back to the raw
 * resource keys and then to the type name. The image loads lazily on first access as a
 * DrawingImage from a XAML resource dictionary in that assembly. A shared default image stands in
 * whenever that load fails. GetCultureSpecificDisplayName repeats the name lookup for another
 * culture.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Globalization;
using System.Windows;
using System.Resources;
using System.Diagnostics;
using System.Reflection;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ComponentInfoAttribute : Attribute
	{
		#region Attribute

        private const string DefaultImageFileName = "DefaultImage.xaml";
        private const string URIFormat = "/{0};component/{1}";
        private const string DefaultResourcePathFormat = "{0}.Properties.Resources";

        readonly string English_Culture = "en-US";

		private Image image;
		private String imageName;
		private String displayName;
		private String description;
		private String resName;  // key name in resource
		private String resDescription;  // key name in resource
		private Type type;
        private ResourceManager resman;
        private static Image defaultImage;

        static ComponentInfoAttribute()
        {
            // Inside this first call defaultImage is still null, so if DefaultImage.xaml cannot be
            // loaded the shared fallback itself stays null.
            defaultImage = GetImageFromResource(typeof(ComponentInfoAttribute), DefaultImageFileName);
        }

        private static Image GetImageFromResource(Type type, String imageName)
        {
            if (type == null || String.IsNullOrEmpty(imageName))
            {
                return defaultImage;
            }

            Image control = null;
            try
            {
                AssemblyName assemblyName = new AssemblyName(type.Module.Assembly.FullName);
                // Builds a relative component URI; e.g. assembly MyLib and Pump.xaml give
                // "/MyLib;component/Pump.xaml".
                string uri = string.Format(URIFormat, assemblyName.Name, imageName);
                Uri imageUri = new Uri(uri, UriKind.RelativeOrAbsolute);
                ResourceDictionary resDic = Application.LoadComponent(imageUri) as ResourceDictionary;
                // The dictionary entry must be keyed by the file name without its extension; e.g.
                // Pump.xaml needs key "Pump". A missing key or a non-DrawingImage entry yields the
                // default image.
                System.Windows.Media.DrawingImage drawingImage = resDic[System.IO.Path.GetFileNameWithoutExtension(imageName)] as System.Windows.Media.DrawingImage;
                if (drawingImage == null)
                {  
                    Trace.Write("Resource with name {0} Not Found !", imageName);
                    control = defaultImage;
                }
                else
                {
                    control = new Image();
                    control.Source = drawingImage;
                }
            }
            catch (IOException ex_IO)
            {
                control = defaultImage;
                Trace.Write(ex_IO);
            }
            catch (System.ArgumentException ex_Arg)
            {
                control = defaultImage;
                Trace.Write(ex_Arg);
            }
            catch (BadImageFormatException ex_Bad)
            {
                control = defaultImage;
                Trace.Write(ex_Bad);
            }

            return control;
        }

		private void GetNameAndDescriptionFromResource(Type type, String displayNameID, String descriptionID, out String displayName, out String description)
		{
            bool isDisplayNull = string.IsNullOrEmpty(displayNameID);
            bool isDescNull = string.IsNullOrEmpty(descriptionID);

            // Empty IDs become empty strings; with a type, each empty one is then replaced by
            // type.Name. A non-empty ID remains the text when its resource lookup finds nothing.
            displayName = isDisplayNull ? String.Empty : displayNameID;
            description = isDescNull ? String.Empty : descriptionID;

            if (type == null)
            {
                return;
            }

            if (isDisplayNull)
            {
                displayName = type.Name;
            }

            if (isDescNull)
            {
                description = type.Name;
            }

            // With both IDs empty, both values are already type.Name, so the resource manager is
            // not consulted.
            if (isDisplayNull && isDescNull)
            {
                return;
            }


            try
            {
                String dispName = null;
                String desc = null;

                if (!isDisplayNull)
                {
                    // Looks up the ID under the current UI culture; a key with no entry returns
                    // null, leaving the ID itself as the text.
                    dispName = resman.GetObject(displayName) as String;
                }

                if (!isDescNull)
                {
                    desc = resman.GetObject(description) as String;
                }

                if (!String.IsNullOrEmpty(dispName))
                {
                    displayName = dispName;
                }

                if (!String.IsNullOrEmpty(desc))
                {
                    description = desc;
                }

            }
            catch (System.ArgumentException ex_Arg)
            {
                Trace.Write(ex_Arg);
                // ignore exception: if the resource is ComponentDefaultInfo but not found in the resx, return the default display name and default description
            }
            catch (System.Resources.MissingManifestResourceException ex_Res)
            {
                Trace.Write(ex_Res);
            }
		}

        public ComponentInfoAttribute( Type type, String resName, String resDescription, String imageName )
		{
			this.type = type;
			this.resName = resName;
            this.resDescription = resDescription;
			this.imageName = imageName;

            // The type must be non-null because its assembly locates the resources; e.g. assembly
            // MyLib reads MyLib.Properties.Resources from MyLib.
            AssemblyName assemblyName = new AssemblyName(type.Module.Assembly.FullName);            
            string fileName = string.Format(CultureInfo.InvariantCulture, DefaultResourcePathFormat, assemblyName.Name);
            resman = new ResourceManager(fileName, type.Module.Assembly);

            GetNameAndDescriptionFromResource(type, resName, resDescription, out displayName, out description);
		}

        public ComponentInfoAttribute(Type t, String resName, String imageName)
			: this(t, resName, String.Empty, imageName)
		{ }

		public ComponentInfoAttribute(Type t, String imageName)
			: this(t, String.Empty, String.Empty, imageName)
		{ }

        /// <summary>
        /// A null image name makes GetImageFromResource return the default image straight away.
        /// </summary>
        public ComponentInfoAttribute(Type t)
            : this(t, String.Empty, String.Empty, null)
		{ }

		public Image Image
		{
			get 
			{
				if (image == null)
				{
					image = GetImageFromResource(type, imageName);
				}
				return image;
			}
		}

		public String DisplayName
		{
			get { return displayName; }
		}

		public String GetCultureSpecificDisplayName(String cultureInfo)
		{
			CultureInfo culture;
			try
			{
				// An unrecognized culture name falls back to en-US; the result is null when
				// resName has no string entry for that culture or its fallbacks.
				culture = new CultureInfo(cultureInfo);
			}
			catch (ArgumentException)
			{
				// if the culture info is not recognized, return the English resource(the default resource)
				culture = new CultureInfo(English_Culture);
			}

            return resman.GetObject(resName, culture) as String;
		}

		public String Description
		{
			get { return description; }
		}

		public Type Type
		{
			get { return type; }
		}
		#endregion
    }
}
