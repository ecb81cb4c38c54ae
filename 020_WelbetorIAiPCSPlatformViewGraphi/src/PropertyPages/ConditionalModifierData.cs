/*
 * Holds one conditional modifier's settings (a name, a component list, an execution mode and a
 * condition list) as plain get/set state with no validation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
  public class ConditionalModifierData
  {
    private string name;
    private IList<object> components;
    /// <summary>
    /// Defaults to SINGLEEXECUTION; the other fields stay null until set, since the constructor
    /// assigns nothing.
    /// </summary>
    private TYPE_EXECUTIONMODE executionMode = TYPE_EXECUTIONMODE.SINGLEEXECUTION;
    private ObservableCollection<Condition> conditionList;
    public ConditionalModifierData()
    {
    }


    public IList<object> Components
    {
      get
      {
        return components;
      }

      set
      {
        components = value;
      }
    }

    public TYPE_EXECUTIONMODE ExecutionMode
    {
      get
      {
        return executionMode;
      }

      set
      {
        executionMode = value;
      }
    }

    /// <summary>
    /// The setter keeps the caller's collection itself, not a copy, and replacing it raises no
    /// notification.
    /// </summary>
    public ObservableCollection<Condition> ConditionList
    {
      get
      {
        return conditionList;
      }

      set
      {
        conditionList = value;
      }
    }

    public string Name
    {
      get
      {
        return name;
      }

      set
      {
        name = value;
      }
    }
  }
}
