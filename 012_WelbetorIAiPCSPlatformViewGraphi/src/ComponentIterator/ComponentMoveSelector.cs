using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Dotnet.Commons.Logging;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    /// <summary>
    /// This class is used to iterator over all the component in order to identify components currently selected
    /// type of the component and allow or disallow the component movement
    /// </summary>
    public class ComponentMoveSelector
    {
        // Static member used to cache movable participant created based on the information provided
        // by the Movable attribute this is to avoid creating instance of class member on every object
        // movability evaluation
        static Dictionary<Type, IMovable> typeMovableDictionary = new Dictionary<Type, IMovable>();

        /// <summary>
        /// This API will traverse over the the elment selected and send check if the components can be moved out
        /// and into other panel such as Canvas, Tracing and GroupContainer
        /// </summary>
        /// <param name="possibleElementsWithNestedGroups"></param>
        /// <returns></returns>
        public static bool CheckSelectedComponentsCanMove(IList<UIElement> possibleElementsWithNestedGroups)
        {
            // A null list counts as not movable, while an empty list passes.
            if (possibleElementsWithNestedGroups == null)
            {
                return false;
            }

            IComponentIterator allSelectedChildren = new MultipleComponentIterator(possibleElementsWithNestedGroups.GetEnumerator());

            foreach (UIElement uiElement in allSelectedChildren.AllChildren)
            {
                Object uiElementObject = uiElement;
                IWindowsFormsHost wfh = uiElement as IWindowsFormsHost;
                if (wfh != null)
                {
                    // Hosted Windows Forms controls are judged by the inner control, not the host
                    // element.
                    uiElementObject = wfh.Control;
                }

                if (!CanComponentMove(uiElementObject))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This API will determine if the components can be moved using the CanMove() API
        /// </summary>
        /// <param name="uielement"></param>
        /// <returns></returns>
        private static bool CanComponentMove(Object uielement)
        {
            IMovable moveableParticipant = null;
            Type type = uielement.GetType();

            // lookup the movable dictionary for faster evaluation
            if (!typeMovableDictionary.TryGetValue(type, out moveableParticipant))
            {
                // If not found create the Movable participant from the type name using Activator class, but before
                // that MovableAttribute is required to get the participant type name
                MovableAttribute attribute = GetMovableAttribute(uielement);
                if (attribute != null)
                {
                    string participantTyeName = attribute.Participant; 
                    try
                    {
                        // A missing or unloadable participant type is logged and cached as null,
                        // which later allows the move.
                        Type movableParticipantType = Type.GetType(participantTyeName);
                        moveableParticipant = Activator.CreateInstance(movableParticipantType) as IMovable;
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Debug("Type/Instance Creation Error", ex);
                    }
                }

                // cache into the dictionary
                typeMovableDictionary[type] = moveableParticipant;
            }

            // if the participant is found then let it decide
            if (moveableParticipant != null)
            {
                return moveableParticipant.CanMove(uielement);
            }

            // otherwise allow the move
            return true;
        }

        /// <summary>
        /// API to get the attribute "MovableAttribute" on the type instance and allow the API calling it to 
        /// decide what to do on the basis of the attribute found i.e call the corresponding members accessible
        /// from the attribute or allow move if null is returned ot not move if something is found this attribute
        /// is applied at the type(class) level  
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        private static MovableAttribute GetMovableAttribute(Object component)
        {
            // get collection of attributes on the type intstance
            AttributeCollection attributes = TypeDescriptor.GetAttributes(component);

            if (attributes != null)
            {
                MovableAttribute attribute = null;
                foreach (Attribute attr in attributes)
                {
                    attribute = attr as MovableAttribute;
                    if (attribute != null)
                    {
                        return attribute;
                    }
                }
            }

            return null;
        }        
    }
}
