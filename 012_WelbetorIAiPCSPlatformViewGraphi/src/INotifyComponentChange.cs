/*
 * Contract for reporting component changes. One method reports a member that is about to change,
 * and another reports it after the change along with the old and new values. Subscribers hear
 * about these through ComponentChanging and ComponentChanged. Adding and removing are announced by
 * paired before and after events; the ComponentEventHandler versions are obsolete in favour of the
 * Ex versions, which carry ComponentEventArgsEx.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface INotifyComponentChange
	{
		void OnComponentChanging(object component, MemberDescriptor member);

		void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue);

		[Obsolete("This event has been deprecated.  Please use 'ComponentAddedEx' event instead.")]
		event ComponentEventHandler ComponentAdded;

		[Obsolete("This event has been deprecated.  Please use 'ComponentAddingEx' event instead.")]
		event ComponentEventHandler ComponentAdding;

		event ComponentChangedEventHandler ComponentChanged;

		event ComponentChangingEventHandler ComponentChanging;

		[Obsolete("This event has been deprecated.  Please use 'ComponentRemovedEx' event instead.")]
		event ComponentEventHandler ComponentRemoved;

		[Obsolete("This event has been deprecated.  Please use 'ComponentRemovingEx' event instead.")]
		event ComponentEventHandler ComponentRemoving;

		event ComponentEventHandlerEx ComponentAddedEx;

		event ComponentEventHandlerEx ComponentAddingEx;

		event ComponentEventHandlerEx ComponentRemovedEx;
		
		event ComponentEventHandlerEx ComponentRemovingEx;
	}
}
