/*
 * Gives each designer component a sequential object number starting at ORIGINE and shows it
 * through an ObjectNumberAdorner. Three structures are kept aligned: listAllComponents holds the
 * numbering order, listComponentsAdorners holds the matching component and adorner at the same
 * index, and componentsNumberTable maps each component to its number. Designer events add, remove,
 * group and ungroup entries. A Panel.ZIndex change only sets isDirty; the next committed
 * transaction or finished undo/redo then reorders the list by z-index (RefreshCash) and renumbers
 * it (UpdateObjectNumberTable). A softkey component is held at the end of the list by popping it
 * before changes and adding it back afterwards.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
  using System;
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using System.Windows.Documents;
  using System.Collections.Generic;

  using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

  internal partial class ObjectNumberService
  {
    #region Manager instance

    /// <summary>
    /// Creates empty caches only; Designer must then be set, which looks up services and subscribes
    /// to the designer events.
    /// </summary>
    public ObjectNumberService()
    {
      listObjectNumberLabels = new List<Label>();
      componentsInPanels = new List<UIElement>();
      componentsNumberTable = new Dictionary<UIElement, uint>();
      listComponentsAdorners = new List<ComponentAdornerStruct>();
      listAllComponents = new List<UIElement>();
    }

    /// <summary>
    /// Needs Designer to have been set, since unsubscribing reads designer.Surface and the cached
    /// transaction manager and invoker; every collection is nulled afterwards, so the instance
    /// cannot be used after this call.
    /// </summary>
    public void Dispose()
    {
      RegisterEventHandler(false);

      // Remove adorner in the adorner layer
      AdornerLayer adornerLayer = GetAdornerLayer();
      foreach (var componentAdorners in listComponentsAdorners)
      {
        var nAdorner = componentAdorners.Adorner;
        if (nAdorner != null)
        {
          // Remove adorner in the adorner layer
          if (adornerLayer != null)
            adornerLayer.Remove(componentAdorners.Adorner);

          componentAdorners.Adorner.CleanupAdorner();
          componentAdorners.Adorner = null;
        }
      }

      listComponentsAdorners.Clear();
      listComponentsAdorners = null;

      listAllComponents.Clear();
      listAllComponents = null;

      listObjectNumberLabels.Clear();
      listObjectNumberLabels = null;

      componentsInPanels.Clear();
      componentsInPanels = null;

      componentsNumberTable.Clear();
      componentsNumberTable = null;

      this.adornerLayer = null;
      transaction = null;
      invoker = null;
      designer = null;
    }
    #endregion Manager instance

    #region IObjectNumberService Properties and methods

    /// <summary>
    /// Setting a designer marks a file as being opened: ComponentAdded then keeps adorners off the
    /// layer until Surface_Loaded renumbers the collected components and adds their adorners in one
    /// pass.
    /// </summary>
    public IDesignerSurface Designer
    {
      get
      {
        return designer;
      }
      set
      {
        designer = value;
        isFileOpenning = true;
        if (designer != null)
        {
          ItertaorService = designer.ServiceManager.LookUpService<IComponentIteratorService>();
          transaction = designer.TransactionManager;
          invoker = designer.CommandInvoker;
          RegisterEventHandler(true);
        }
      }
    }
    #endregion IObjectNumberService Properties and methods

    #region IDesignerSurface Events

    /// <summary>
    /// Runs the deferred work of a file open once: components collected since Designer was set are
    /// renumbered and their adorners attached, then isDirty is cleared so the loaded order stands.
    /// </summary>
    private void Surface_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Get the IZIndexService
      if (zIndexService == null)
      {
        zIndexService = designer.ServiceManager.LookUpService<IZIndexService>();
      }

      if (listAllComponents.Count > 0 && isFileOpenning)
      {
        InvalidObjectNumber();
        AddAdornersToLayer();
      }

      if (isFileOpenning)
      {
        isFileOpenning = false;
        isDirty = false;
      }
    }
    #endregion IDesignerSurface Events

    #region ManagerList functions

    /// <summary>
    /// Subscribes or unsubscribes the same ten handlers, so calls with true and with false must
    /// pair up.
    /// </summary>
    private void RegisterEventHandler(bool register)
    {
      if (register)
      {
        designer.Surface.Loaded += Surface_Loaded;
        transaction.TransactionClosed += TransactionManager_TransactionClosed;
        invoker.UndoRedoFinished += invoker_UndoRedoFinished;
        designer.ComponentAddedEx += designer_ComponentAddedEx;
        designer.ComponentRemovedEx += designer_ComponentRemovedEx;
        designer.ComponentChanged += designer_ComponentChanged;
        designer.Grouping += designer_Grouping;
        designer.Grouped += designer_Grouped;
        designer.Ungrouping += designer_Ungrouping;
        designer.Ungrouped += designer_Ungrouped;
      }
      else
      {
        designer.Surface.Loaded -= Surface_Loaded;
        transaction.TransactionClosed -= TransactionManager_TransactionClosed;
        invoker.UndoRedoFinished -= invoker_UndoRedoFinished;
        designer.ComponentAddedEx -= designer_ComponentAddedEx;
        designer.ComponentRemovedEx -= designer_ComponentRemovedEx;
        designer.ComponentChanged -= designer_ComponentChanged;
        designer.Grouping -= designer_Grouping;
        designer.Grouped -= designer_Grouped;
        designer.Ungrouping -= designer_Ungrouping;
        designer.Ungrouped -= designer_Ungrouped;
      }
    }
    #endregion ManagerList functions

    #region Event handler from ServiceManager

    /// <summary>
    /// Grouping and Ungrouping raise isGroupingUngrouping; while it is set, add and remove events
    /// are ignored and children are not recorded as panel members, so the whole group operation is
    /// handled as one step in Grouped or Ungrouped.
    /// </summary>
    private void designer_Grouping(object sender, GroupEventArgs args)
    {
      isGroupingUngrouping = true;
    }

    /// <summary>
    /// Acts only when Grouping came first, and clears the flag after renumbering.
    /// </summary>
    private void designer_Grouped(object sender, GroupEventArgs args)
    {
      if (isGroupingUngrouping)
      {
        GroupComponent(args.Group);
        UpdateObjectNumberTable();
        isGroupingUngrouping = false;
      }
    }

    private void designer_Ungrouping(object sender, GroupEventArgs args)
    {
      isGroupingUngrouping = true;
    }

    /// <summary>
    /// The children keep their entries and only the group entry goes; a pending z-index change is
    /// applied first so the renumbering uses the current order.
    /// </summary>
    private void designer_Ungrouped(object sender, GroupEventArgs args)
    {
      if (isGroupingUngrouping)
      {
        UnGroupComponent(args.Group, args.Components);
        if (isDirty)
        {
          RefreshCash();
        }
        UpdateObjectNumberTable();
        isGroupingUngrouping = false;
      }
    }

    /// <summary>
    /// Only committed transactions renumber, and UpdateObjectNumber does nothing unless isDirty is
    /// set.
    /// </summary>
    private void TransactionManager_TransactionClosed(object sender, TransactionCloseEventArgs args)
    {
      if (args.IsCommitted)
        UpdateObjectNumber();
      //transaction-based, undo/redo out-of-band operations-.
    }

    private void invoker_UndoRedoFinished(object sender, EventArgs args)
    {
      UpdateObjectNumber(); //transaction-based, undo/redo out-of-band operations
    }

    /// <summary>
    /// Keeps the softkey last. Example: with [A, S] and B added, S is popped leaving [A], B is
    /// numbered 2, then S is added back as 3. A second softkey in the batch, or one arriving while
    /// another was popped, throws ArgumentException after the earlier components are already added.
    /// </summary>
    private void designer_ComponentAddedEx(object sender, ComponentEventArgsEx args)
    {
      if (isGroupingUngrouping)
      {
        return;
      }

      IEnumerator<UIElement> alist = args.Components.GetEnumerator();
      UIElement element = PopSoftkeyComponent();

      while (alist.MoveNext())
      {
        // Softkey must added last
        if (IsSoftkeyComponent(alist.Current))
        {
          if (element != null)
          {
            throw new ArgumentException("Softkey already exists");
          }
          element = alist.Current;
        }
        else
        {
          ComponentAdded(alist.Current); // Transaction-based, do/Redo operation
        }
      }
      if (element != null)
      {
        ComponentAdded(element);
      }
    }

    /// <summary>
    /// Renumbering afterwards closes gaps: [A, B, C] numbered 1, 2, 3 becomes A = 1, C = 2 once B
    /// is removed.
    /// </summary>
    private void designer_ComponentRemovedEx(object sender, ComponentEventArgsEx args)
    {
      if (isGroupingUngrouping)
      {
        return;
      }

      IEnumerator<UIElement> alist = args.Components.GetEnumerator();
      while (alist.MoveNext())
      {
        ComponentRemoved(alist.Current); // Transaction-based, do/Redo operation
      }
      UpdateObjectNumberTable();
    }

    /// <summary>
    /// A z-index change can reorder components, so it only marks the numbers stale for the next
    /// UpdateObjectNumber.
    /// </summary>
    private void designer_ComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs args)
    {
      if (args.Member.Name.CompareTo("Panel.ZIndex") == 0)
      {
        isDirty = true;
      }
    }
    #endregion Event handler from ServiceManager

    #region IDesignerSerializeInformer Interfaces
    public Type ServiceType
    {
      get { return typeof(IObjectNumberService); }
    }

    /// <summary>
    /// Adds temporary number labels to the root canvas so they appear in the saved XAML;
    /// EndGettingXamlString must follow to remove them. Does nothing unless IsEnablePrinting is
    /// set.
    /// </summary>
    public void BegineGettingXamlString()
    {
      if (!isEnablePrinting)
      {
        return;
      }

      // Get zIndexService if it is null
      if (zIndexService == null)
      {
        zIndexService = designer.ServiceManager.LookUpService<IZIndexService>();
      }

      // Get the canvas components sorted by tzindex
      UpdateObjectNumber();
      List<UIElement> list = new List<UIElement>(zIndexService.CanvasComponentsOrderedByZIndex);
      IEnumerator<UIElement> aEnumerator = list.GetEnumerator();
      Canvas rootCanvas = designer.RootCanvas;
      if (list.Count == 0)
      {
        return;
      }
      // Label z-indexes count up from the z-index of the list's last component: if it is 7, three
      // labels get 7, 8 and 9.
      uint objectNumber;
      // Start the + ve z-index value of last component in the drawing canvas
      int zIndex = Panel.GetZIndex(list[list.Count - 1]);
      while (aEnumerator.MoveNext())
      {
        // Get the object number of current component
        if (!componentsNumberTable.TryGetValue(aEnumerator.Current, out objectNumber))
        {
          // Components with no entry in componentsNumberTable get no label.
          continue;
        }

        // Create new Label to display the object number
        Label aLabel = new Label();
        aLabel.Foreground = objectNumberPrintColor;

        // Get bounding Rectangle of the component
        Rect rect = DesignerHelper.GetRect(aEnumerator.Current);

        // Setting the Top-Left location of the Label
        Canvas.SetTop(aLabel, rect.Top - 16);
        // Together with SetTop, places the label 16 units left of and above the component's
        // bounding rectangle.
        Canvas.SetLeft(aLabel, rect.Left - 16);

        // Setting the z-index value of the Label
        Panel.SetZIndex(aLabel, zIndex++);

        // Set the content based on the object number
        aLabel.Content = objectNumber;

        // Save the label
        listObjectNumberLabels.Add(aLabel);

        // Add Label to the drawing canvas
        rootCanvas.Children.Add(aLabel);
      }
    }

    /// <summary>
    /// Removes only the labels still on the root canvas, then empties the cache so the next
    /// BegineGettingXamlString starts fresh.
    /// </summary>
    public void EndGettingXamlString()
    {
      if (!isEnablePrinting)
      {
        return;
      }

      IEnumerator<Label> labelEnumerator = listObjectNumberLabels.GetEnumerator();

      Canvas rootCanvas = designer.RootCanvas;
      while (labelEnumerator.MoveNext())
      {
        if (rootCanvas.Children.Contains(labelEnumerator.Current))
          rootCanvas.Children.Remove(labelEnumerator.Current);
      }

      // Clear the label cache
      listObjectNumberLabels.Clear();
    }
    #endregion IDesignerSerializeInformer Interfaces

    #region Get/Set Properties and Methods

    /// <summary>
    /// Visibility is re-applied to every adorner only when the value actually changes.
    /// </summary>
    public bool IsActive
    {
      get { return isActive; }
      set
      {
        if (isActive == value)
        {
          return;
        }

        isActive = value;
        UpdateObjectNumberVisibility();
      }
    }

    /// <summary>
    /// The count of listAllComponents; since numbering starts at 1 and has no gaps after
    /// renumbering, 3 components give Max 3 and Min 1, and none give 0 for both.
    /// </summary>
    public uint MaxObjectNumber
    {
      get { return Convert.ToUInt32(listAllComponents.Count); }
    }

    public uint MinObjectNumber
    {
      get
      {
        if (listAllComponents.Count == 0) { return 0; }
        return Convert.ToUInt32(ORIGINE);
      }
    }

    public bool IsEnablePrinting
    {
      get { return isEnablePrinting; }
      set { isEnablePrinting = value; }
    }

    public Brush ObjectNumberPrintColor
    {
      get { return objectNumberPrintColor; }
      set { objectNumberPrintColor = value; }
    }

    public int this[UIElement component] { get { return GetObjectNumber(component); } }

    /// <summary>
    /// Throws ArgumentException for a component with no number, so call HasObjectNumber first when
    /// unsure.
    /// </summary>
    public int GetObjectNumber(UIElement component)
    {
      if (componentsNumberTable.ContainsKey(component))
      {
        return Convert.ToInt32(componentsNumberTable[component]);
      }

      // Not contain the element
      throw new ArgumentException("Invalid argument");
    }

    public bool HasObjectNumber(UIElement component)
    {
      return componentsNumberTable.ContainsKey(component);
    }

    /// <summary>
    /// Maps a number to index number - 1 of listComponentsAdorners, so 3 gives index 2; 0 gives
    /// null, and a number above the count throws ArgumentOutOfRangeException from the list.
    /// </summary>
    public UIElement GetComponent(uint number)
    {
      if (number <= 0)
      {
        return null;
      }

      int index = Convert.ToInt32((number - 1));
      return listComponentsAdorners[index].Component;
    }

    /// <summary>
    /// Only flags the numbers as stale; they are recomputed on the next committed transaction or
    /// finished undo/redo.
    /// </summary>
    public void NeedObjectNumberUpdate()
    {
      isDirty = true;
    }
    #endregion Get/Set Properties and Methods

    #region Private Methods

    /// <summary>
    /// Updates at once unless a transaction is open and an undo is in progress at the same time; in
    /// that case the numbers stay dirty for a later update.
    /// </summary>
    private void InvalidObjectNumber()
    {
      // Mark dirty
      isDirty = true;

      // Transaction-based, undo/redo out-of-band operations
      if (!transaction.InTransaction || !invoker.UndoInProgress)
      {
        UpdateObjectNumber();
      }
    }

    /// <summary>
    /// Both steps run only when dirty; RefreshCash clears the flag itself, so the test has to come
    /// first.
    /// </summary>
    private void UpdateObjectNumber()
    {
      if (!isDirty)
        return;

      RefreshCash();

      // Update Object Number Table
      UpdateObjectNumberTable();
    }

    /// <summary>
    /// Rewrites listAllComponents into z-index order, each canvas component followed by its
    /// children, writing over the existing slots while non-visual entries keep their places.
    /// Example: [A, N, B, C] with N non-visual and z-order [C, A, B] becomes [C, N, A, B]. Slots
    /// beyond the last one written are trimmed, trailing non-visual entries included.
    /// listComponentsAdorners is not reordered here; UpdateObjectNumberTable realigns it.
    /// </summary>
    private void RefreshCash()
    {
      if (!isDirty)
      {
        return;
      }

      // Get zIndexHandler if it is null
      if (zIndexService == null)
      {
        zIndexService = designer.ServiceManager.LookUpService<IZIndexService>();
      }

      // Get the canvas components sorted by tzindex
      List<UIElement> canvasList = new List<UIElement>(zIndexService.CanvasComponentsOrderedByZIndex);

      // Extract available child components
      List<UIElement> extractedlist = new List<UIElement>();
      componentsInPanels.Clear();
      IEnumerator<UIElement> aEnumerator = canvasList.GetEnumerator();
      while (aEnumerator.MoveNext())
      {
        ExtractComponents(aEnumerator.Current, extractedlist);
      }

      // Remove Softkey if contained
      int count;
      // The softkey is taken out of the new order and out of the caches, then added back at the
      // end after the rewrite.
      if (extractedlist.Count > 0)
      {
        count = extractedlist.Count - 1;
        if (IsSoftkeyComponent(extractedlist[count]))
        {
          extractedlist.RemoveAt(count);
        }
      }

      // Refresh the designer components list
      int index = 0;
      IEnumerator<UIElement> eEnumerator = extractedlist.GetEnumerator();
      // Pop out the softkey control
      UIElement softkey = PopSoftkeyComponent();
      while (eEnumerator.MoveNext())
      {
        if (index >= listAllComponents.Count)
        {
          break;
        }

        while (index < listAllComponents.Count && DesignerHelper.IsNonVisual(listAllComponents[index]))
        {
          index++;
        }
        if (index >= listAllComponents.Count)
        {
          break;
        }
        // Set the matching designer componnet with new component sorted by zindex
        listAllComponents[index] = eEnumerator.Current;
        index++;
      }
      // Remove duplicate in the list
      RemoveDuplicateItems(listAllComponents, index); // Indicate the size of the all valid component is used

      // Push the `softkey back to the list
      if (softkey != null)
      {
        ComponentAdded(softkey);
      }

      // Clear the dirty flag after update
      isDirty = false;
    }

    /// <summary>
    /// A tracing-layer component is skipped along with its children; otherwise the component and
    /// everything ItertaorService.GetAllChildren returns for it are appended, and those children
    /// are recorded as panel members so their numbers stay hidden.
    /// </summary>
    private void ExtractComponents(UIElement component, List<UIElement> extractList)
    {
      if (IsInTracingLayer(component))
      {
        return;
      }

      extractList.Add(component);

      IEnumerable<UIElement> children = ItertaorService.GetAllChildren(component);
      foreach (UIElement child in children)
      {
        extractList.Add(child);

        // Ingore adding children when grouping/ungrouping to keep all the component's object no
        if (!isGroupingUngrouping)
        {
          componentsInPanels.Add(child);
        }
      }
    }

    /// <summary>
    /// Nothing changes until the surface has an adorner layer.
    /// </summary>
    private void UpdateObjectNumberVisibility()
    {
      AdornerLayer adornerLayer = GetAdornerLayer();
      if (adornerLayer == null)
      {
        return;
      }

      IEnumerator<ComponentAdornerStruct> cEnumerator = listComponentsAdorners.GetEnumerator();

      while (cEnumerator.MoveNext())
      {

        if (cEnumerator.Current.Adorner != null)
        {
          ObjectNumberAdorner adorner = cEnumerator.Current.Adorner;

          SetAdornerVisibility(adorner, cEnumerator.Current.Component);
        }
      }
    }

    /// <summary>
    /// Numbers every entry by its position from ORIGINE, so [A, N, B] with N non-visual gives A =
    /// 1, N = 2, B = 3, with N storing a null adorner. Writes each pair into listComponentsAdorners
    /// at the same index, so that list needs at least as many entries as listAllComponents; any
    /// extra entries are then trimmed.
    /// </summary>
    private void UpdateObjectNumberTable()
    {
      uint number = ORIGINE;
      componentsNumberTable.Clear();
      UIElement component;
      int index = 0;
      for (index = 0; index < listAllComponents.Count; index++)
      {
        ObjectNumberAdorner adorner = null;

        component = listAllComponents[index];
        if (!DesignerHelper.IsNonVisual(component))
        {
          adorner = GetAdorner(component);
          adorner.Number = number;
          SetAdornerVisibility(adorner, component);
        }
        componentsNumberTable.Add(component, number);

        listComponentsAdorners[index].Component = component;
        listComponentsAdorners[index].Adorner = adorner;

        number++;
      }

      RemoveDuplicateItems(listComponentsAdorners, index); // Indicate the size of the all valid component is used
      isDirty = false;
    }

    /// <summary>
    /// Reuses the first ObjectNumberAdorner already on the layer for the component; otherwise
    /// creates one that is not yet on the layer.
    /// </summary>
    private ObjectNumberAdorner GetAdorner(UIElement component)
    {
      if (DesignerHelper.IsNonVisual(component))
      {
        return null;
      }

      AdornerLayer adornerLayer = GetAdornerLayer();
      ObjectNumberAdorner adorner = null;

      Adorner[] adorners = adornerLayer.GetAdorners(component);
      bool found = false;

      // Get the designer component's adorners
      if (adorners != null)
      {
        for (int index = 0; index < adorners.Length; index++)
        {
          if (adorners[index] is ObjectNumberAdorner)
          {
            adorner = (adorners[index] as ObjectNumberAdorner);
            found = true;
            break;
          }
        }
      }

      if (!found)
      {
        adorner = new ObjectNumberAdorner((FrameworkElement)component);
      }

      return adorner;
    }

    /// <summary>
    /// Attaches every cached adorner to the layer in one pass after a file open, when
    /// ComponentAdded kept them off it.
    /// </summary>
    private void AddAdornersToLayer()
    {
      AdornerLayer adornerLayer = GetAdornerLayer();
      if (adornerLayer == null)
      {
        return;
      }

      IEnumerator<ComponentAdornerStruct> cEnumerator = listComponentsAdorners.GetEnumerator();
      while (cEnumerator.MoveNext())
      {
        if (cEnumerator.Current.Adorner != null)
        {
          ObjectNumberAdorner adorner = cEnumerator.Current.Adorner;

          SetAdornerVisibility(adorner, cEnumerator.Current.Component);
          adornerLayer.Add(adorner);
        }
      }
    }

    /// <summary>
    /// Drops the entries from validCount on: they are left over from before the list was
    /// refilled, so they repeat components already listed.
    /// </summary>
    private static void RemoveDuplicateItems<T>(List<T> list, int validCount)
    {
      // Example: with 5 entries and validCount 3, the entries at 3 and 4 are removed; a validCount
      // at or above the count leaves the list unchanged.
      if (validCount < list.Count)
      {
        list.RemoveRange(validCount, list.Count - validCount);
      }
    }

    /// <summary>
    /// The z-index service is looked up lazily on first need.
    /// </summary>
    private bool IsInTracingLayer(UIElement component)
    {
      // Get zIndexHandler if it is null
      if (zIndexService == null)
      {
        zIndexService = designer.ServiceManager.LookUpService<IZIndexService>();
      }

      return zIndexService.IsInTracingLayer(component);
    }


    /// <summary>
    /// Only the last entry of listComponentsAdorners is checked; if it is the softkey, it is
    /// removed from the layer and from all three caches and returned, otherwise null is returned
    /// and nothing changes.
    /// </summary>
    private UIElement PopSoftkeyComponent()
    {
      UIElement component = null;
      if (listComponentsAdorners.Count > 0)
      {
        UIElement tempComponent = listComponentsAdorners[listComponentsAdorners.Count - 1].Component;
        if (IsSoftkeyComponent(tempComponent))
        {

          // Remove adorner from adoner layer if layer is availalbe
          AdornerLayer adornerLayer = GetAdornerLayer();
          if (adornerLayer != null)
            adornerLayer.Remove(listComponentsAdorners[listComponentsAdorners.Count - 1].Adorner);

          // Pop out the softkey
          listComponentsAdorners.RemoveAt(listComponentsAdorners.Count - 1);
          componentsNumberTable.Remove(tempComponent);
          listAllComponents.Remove(tempComponent);
          component = tempComponent;
        }
      }

      return component;
    }

    /// <summary>
    /// A component counts as the softkey when its TypeDescriptor attributes match a ZIndexAttribute
    /// built with ZIndexValues.TopMost.
    /// </summary>
    private bool IsSoftkeyComponent(UIElement element)
    {
      AttributeCollection attributes = TypeDescriptor.GetAttributes(element);
      return attributes.Matches(this.zindexattr);
    }

    /// <summary>
    /// Appends a component numbered one above the current count, so with 4 components it gets 5.
    /// Root and tracing-layer components are ignored, and non-visual ones get a number but no
    /// adorner.
    /// </summary>
    private void ComponentAdded(UIElement component)
    {
      if (DesignerHelper.IsRoot(component))
      {
        return;
      }

      if (IsInTracingLayer(component))
      {
        return;
      }

      AdornerLayer adornerLayer = GetAdornerLayer();
      ObjectNumberAdorner adorner = null;

      if (!DesignerHelper.IsNonVisual(component))
      {
        adorner = new ObjectNumberAdorner((FrameworkElement)component);
        adorner.Number = MaxObjectNumber + 1;
      }

      if (adorner != null)
      {
        SetAdornerVisibility(adorner, component);
      }

      if (adornerLayer != null && adorner != null && !isFileOpenning)
      {
        adornerLayer.Add(adorner);
      }
      // Outside a group operation, the members of a new group or container are recorded as panel
      // members so their adorners stay collapsed.
      if (DesignerHelper.IsGroupOrContainer(component) && !isGroupingUngrouping)
      {
        IEnumerator<UIElement> chEnumerator = null;
        IGroup group = (component as IGroup);
        if (group != null)
        {
          chEnumerator = group.Components;
        }
        else
        {
          IComponentContainer componentTable = (component as IComponentContainer);
          if (componentTable != null && componentTable.Components != null)
          {
            chEnumerator = componentTable.Components.GetEnumerator();
          }
        }
        if (chEnumerator != null)
        {
          while (chEnumerator.MoveNext())
          {
            componentsInPanels.Add(chEnumerator.Current);
          }
        }
      }

      // Cache the component's structure
      try {
        // A component already in componentsNumberTable makes Add throw before either list is
        // touched, so the three caches stay aligned; the exception is only logged.
        componentsNumberTable.Add(component, MaxObjectNumber + 1);
        listComponentsAdorners.Add(new ComponentAdornerStruct(component, adorner));
        listAllComponents.Add(component);
      } catch (Exception ex) {
        Logger.Instance.Warn(ex.Message, ex);
      }
    }

    /// <summary>
    /// Uses the component's index in listAllComponents to find its adorner, relying on both lists
    /// sharing one order. Unknown components are ignored, and no renumbering happens here.
    /// </summary>
    private void ComponentRemoved(UIElement component)
    {
      // Remove the component and its adorner
      int index = listAllComponents.IndexOf(component);
      if (index < 0)
      {
        return;
      }

      listAllComponents.Remove(component);
      componentsInPanels.Remove(component);
      componentsNumberTable.Remove(component);

      // Remove adorner from adoner layer if layer is availalbe
      ObjectNumberAdorner adorner = listComponentsAdorners[index].Adorner;
      AdornerLayer adornerLayer = GetAdornerLayer();
      if (adornerLayer != null && adorner != null)
      {
        adornerLayer.Remove(adorner);
        adorner.CleanupAdorner();
      }

      listComponentsAdorners.RemoveAt(index);
    }

    /// <summary>
    /// Example: with [A, B, C, S] and A and C grouped into G, S is popped, G is appended, then A
    /// and C move to the end, giving [B, G, A, C]; S is added back, and the renumbering that
    /// follows gives B = 1, G = 2, A = 3, C = 4, S = 5.
    /// </summary>
    private void GroupComponent(Panel group)
    {
      List<UIElement> list = new List<UIElement>();
      foreach (UIElement child in group.Children)
      {
        // Direct children become panel members so their numbers are hidden, since
        // ExtractComponents skips that step during grouping.
        componentsInPanels.Add(child);
        ExtractComponents(child, list);
      }

      // Pop out the softkey control
      UIElement softkey = PopSoftkeyComponent();

      // Add group
      ComponentAdded(group);

      IEnumerator<UIElement> listEnum = list.GetEnumerator();
      while (listEnum.MoveNext())
      {
        listAllComponents.Remove(listEnum.Current);
        listAllComponents.Add(listEnum.Current);
      }

      // Push back to list
      if (softkey != null)
      {
        ComponentAdded(softkey);
      }
    }

    /// <summary>
    /// Children are shown again and keep their entries; only the group itself is removed.
    /// </summary>
    private void UnGroupComponent(Panel group, List<UIElement> children)
    {
      foreach (UIElement child in children)
      {
        componentsInPanels.Remove(child);
      }
      ComponentRemoved(group);
    }

    /// <summary>
    /// An adorner is visible only when numbering is active and its component is not a member of a
    /// group or container.
    /// </summary>
    private void SetAdornerVisibility(ObjectNumberAdorner adorner, UIElement component)
    {
      if (isActive && !componentsInPanels.Contains(component))
      {
        adorner.Visibility = Visibility.Visible;
      }
      else
      {
        adorner.Visibility = Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Caches the first non-null layer found for the surface; a null result is looked up again on
    /// the next call.
    /// </summary>
    private AdornerLayer GetAdornerLayer()
    {
      if (adornerLayer == null)
      {
        adornerLayer = AdornerLayer.GetAdornerLayer(designer.Surface);
      }
      return adornerLayer;
    }

    #endregion Private Methods

    #region Embedded classes
    /// <summary>
    /// A class, not a value type, so setting Component or Adorner on an element of
    /// listComponentsAdorners changes the stored entry. Equality and hash code use the component
    /// alone.
    /// </summary>
    class ComponentAdornerStruct
    {
      private System.Windows.UIElement component;
      private ObjectNumberAdorner adorner;

      public ComponentAdornerStruct(System.Windows.UIElement ele, ObjectNumberAdorner ad)
      {
        component = ele;
        adorner = ad;
      }
      public System.Windows.UIElement Component
      {
        get { return component; }
        set { component = value; }
      }
      public ObjectNumberAdorner Adorner
      {
        get { return adorner; }
        set { adorner = value; }
      }

      public override bool Equals(object obj)
      {
        if (obj.GetType() != typeof(ComponentAdornerStruct))
        {
          return false;
        }

        ComponentAdornerStruct componentAdorner = (ComponentAdornerStruct)obj;
        return component.Equals(componentAdorner.component);
      }

      public override int GetHashCode()
      {
        return component.GetHashCode();
      }
    }
    #endregion Embedded classes
  }
}
