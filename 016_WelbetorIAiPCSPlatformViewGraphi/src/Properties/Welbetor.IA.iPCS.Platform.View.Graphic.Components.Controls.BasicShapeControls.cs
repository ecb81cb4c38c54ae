/*
 * Supplies localized strings for a set of drawing shapes and tools, each as a name entry and a
 * matching Desc entry. Every string property passes its key to one shared, lazily created
 * ResourceManager along with the shared culture override. Setting Culture therefore changes the
 * language of all later lookups at once.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.Properties
{
	#pragma warning disable
	
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		/// <summary>
		/// Stays null until ResourceManager is first read, so the resource lookup machinery is
		/// built only when a string is actually requested.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		/// <summary>
		/// Null by default, which makes each GetString call fall back to the calling thread's
		/// CurrentUICulture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					// The base name must equal the embedded resource's name within this assembly,
					// namespace included. If the two drift apart, nothing fails here; the first
					// GetString call throws MissingManifestResourceException instead.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		/// Assigning a culture pins every later lookup to it regardless of the thread's UI culture.
		/// Assigning null restores per-thread behaviour.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		/// <summary>
		/// Each property reads the resource again on every access rather than caching the text, so
		/// a Culture change takes effect on the next read. GetString returns null when the key is
		/// absent from the chosen culture and from every fallback culture.
		/// </summary>
		internal static string IPCSArc
		{
			get
			{
				return ResourceManager.GetString("IPCSArc", resourceCulture);
			}
		}
		/// <summary>
		/// Desc keys are the name key plus the suffix Desc. A new shape needs both resource entries
		/// and both properties to keep the pairing.
		/// </summary>
		internal static string IPCSArcDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSArcDesc", resourceCulture);
			}
		}
		internal static string IPCSCircle
		{
			get
			{
				return ResourceManager.GetString("IPCSCircle", resourceCulture);
			}
		}
		internal static string IPCSCircleDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSCircleDesc", resourceCulture);
			}
		}
		internal static string IPCSEllipse
		{
			get
			{
				return ResourceManager.GetString("IPCSEllipse", resourceCulture);
			}
		}
		internal static string IPCSEllipseDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSEllipseDesc", resourceCulture);
			}
		}
		internal static string IPCSFillArea
		{
			get
			{
				return ResourceManager.GetString("IPCSFillArea", resourceCulture);
			}
		}
		internal static string IPCSFillAreaDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSFillAreaDesc", resourceCulture);
			}
		}
		internal static string IPCSLine
		{
			get
			{
				return ResourceManager.GetString("IPCSLine", resourceCulture);
			}
		}
		internal static string IPCSLineDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSLineDesc", resourceCulture);
			}
		}
		internal static string IPCSMarker
		{
			get
			{
				return ResourceManager.GetString("IPCSMarker", resourceCulture);
			}
		}
		internal static string IPCSMarkerDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSMarkerDesc", resourceCulture);
			}
		}
		internal static string IPCSPenTool
		{
			get
			{
				return ResourceManager.GetString("IPCSPenTool", resourceCulture);
			}
		}
		internal static string IPCSPenToolDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSPenToolDesc", resourceCulture);
			}
		}
		internal static string IPCSPolyLine
		{
			get
			{
				return ResourceManager.GetString("IPCSPolyLine", resourceCulture);
			}
		}
		internal static string IPCSPolyLineDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSPolyLineDesc", resourceCulture);
			}
		}
		internal static string IPCSRectangle
		{
			get
			{
				return ResourceManager.GetString("IPCSRectangle", resourceCulture);
			}
		}
		internal static string IPCSRectangleDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSRectangleDesc", resourceCulture);
			}
		}
		internal static string IPCSSector
		{
			get
			{
				return ResourceManager.GetString("IPCSSector", resourceCulture);
			}
		}
		internal static string IPCSSectorDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSSectorDesc", resourceCulture);
			}
		}
		internal static string IPCSText
		{
			get
			{
				return ResourceManager.GetString("IPCSText", resourceCulture);
			}
		}
		internal static string IPCSTextDesc
		{
			get
			{
				return ResourceManager.GetString("IPCSTextDesc", resourceCulture);
			}
		}
	}
}
