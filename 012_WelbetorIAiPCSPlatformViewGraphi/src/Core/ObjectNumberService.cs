/*
 * Declares the state shared by the ObjectNumberService methods: the designer services it listens
 * to, the flags that decide when numbers are recomputed, and the caches of components, adorners,
 * numbers and print labels.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using System.Windows.Documents;
  using System.Collections.Generic;

  using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

  internal partial class ObjectNumberService : IObjectNumberService, IDesignerExtensionService, IDesignerSerializeInformer, IDisposable
  {
    #region Variables

    private IDesignerSurface designer;
    private ITransactionManager transaction;
    private ICommadInvoker invoker;
    private AdornerLayer adornerLayer;
    private bool isActive;
    private bool isDirty;
    private bool isEnablePrinting;
    private bool isFileOpenning;
    private bool isGroupingUngrouping;
    private Brush objectNumberPrintColor = Brushes.White;
    private List<Label> listObjectNumberLabels;
    private List<UIElement> componentsInPanels;
    private Dictionary<UIElement, uint> componentsNumberTable;
    private List<ComponentAdornerStruct> listComponentsAdorners;
    private List<UIElement> listAllComponents;
    /// <summary>
    /// First object number handed out; renumbering starts here.
    /// </summary>
    private uint ORIGINE = 1;
    private IZIndexService zIndexService;
    /// <summary>
    /// Template compared against component attributes to recognise the softkey.
    /// </summary>
    ZIndexAttribute zindexattr = new ZIndexAttribute(ZIndexValues.TopMost);

    #endregion Variables

    #region Properties

    /// <summary>
    /// Supplies the children collected by ExtractComponents; set when Designer is assigned.
    /// </summary>
    private IComponentIteratorService ItertaorService { get; set; }

    #endregion Properties
  }
}
