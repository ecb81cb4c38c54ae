using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// FavoriteColor Class to store the name and RGB component of the color. 
    /// </summary>
    public class FavoriteColor : FavoriteColorConfigData
    {
        /// <summary>
        /// Default Constructor. 
        /// </summary>
        public FavoriteColor()
        {
        }

        /// <summary>
        /// Property to Store Display Name.
        /// </summary>
        public override string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // The resource key is "Color_" followed by the given value. A lookup failure of
                // any of the three caught kinds leaves the previous name in place, and the check
                // below then replaces it.
                try
                {
                    // Get the localized string from resources and use that for the Display name.
                    // If the resource string is not found, use the default name.
                    this.name = Resources.ResourceManager.GetString("Color_" + value, Resources.Culture);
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

                // A missing resource makes GetString return null. An empty resource string is
                // treated the same way. In both cases the raw value becomes the display name.
                if (string.IsNullOrEmpty(this.name))
                {
                    // No display name resource found, fall back to using
                    // the Color's ToString() which was passed as value.
                    this.name = value;
                }
            }
        }
    }

    /// <summary>
    /// Each instance is filled in its constructor from a static cache that all instances share.
    /// Later instances never query the configuration manager again.
    /// </summary>
    internal class FavoriteColorsList : ObservableCollection<FavoriteColorConfigData>
    {
        /// <summary>
        /// Initializes a new instance of the FavoriteColorsList class.
        /// </summary>
        public FavoriteColorsList()
        {
            GetFavoriteColors();
        }

        /// <summary>
        /// Internal private List of FavoriteColors is static. So that
        /// we share it among many instances of FavoriteColorsList.
        /// </summary>
        private static IList<FavoriteColor> favoriteColors;

        /// <summary>
        /// The static list is created only after a manager is obtained. If the factory returns
        /// null, the list stays null and the next instance tries the factory again.
        /// </summary>
        private void GetFavoriteColors()
        {
            // Get the Configuration Manager. We will use this
            // to get current favorite colors from the configured source and populate
            // the private static list of Favorite colors.
            if (favoriteColors != null)
            {
                // We already have a list of favorite colors. 
                // just copy them in the instance list.
                foreach (FavoriteColor fc in favoriteColors)
                {
                    this.Add(fc);
                }
            }
            else
            {
                IFavoriteColorConfigManager configManager = FavoriteColorManagerFactory.GetConfigurationManager();

                if (null == configManager)
                {
                    return;
                }

                // Initialize the private static list of FavoriteColor objects. This list is
                // shared among all instances of FavoriteColorsList class.
                favoriteColors = new List<FavoriteColor>();

                // Initialize the Configuration manager (for example, load favorite colors from
                // XML files, User Settings or the resources in assembly).
                configManager.Initialize();

                // Despite its name, this flag is true while records remain. GetNextFavoriteColor
                // returning false ends the loop.
                bool bNoMoreRecords = true;

                // Get Favorite Color objects from the Configuration manager and store them
                // in a list.
                while (bNoMoreRecords && (favoriteColors.Count < FavoriteColorManagerFactory.MaxFavoriteColorCount))
                {
                    // A fresh object is needed for every call because the manager fills it in
                    // place and it is then stored in the cache.
                    FavoriteColor configData = new FavoriteColor();

                    // If the result is true, the current object's values
                    // are successfully set. If false, no more favorite color records
                    // available.
                    bNoMoreRecords = configManager.GetNextFavoriteColor(configData);

                    // The object from the final failed call is discarded, so only filled records
                    // reach the cache and the instance.
                    if (bNoMoreRecords)
                    {
                        favoriteColors.Add(configData);

                        // Copy the values in current instance.
                        this.Add(configData);
                    }
                }
            }
        }
    }
}
