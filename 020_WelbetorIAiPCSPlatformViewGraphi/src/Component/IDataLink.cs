namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component
{
    /// <summary>
    /// What controls and pages call on the data link component of their graphic.
    /// </summary>
    public interface IDataLink
    {
        event DesignGNChangedEventHandler DesignGNChanged;

        void RegisterGenericNames(object element);

        void UnregisterCollectionItemSimpleDataLink(object element, string propertyName, int index, bool reorder);

        void RegisterSetAction(object element, string conditionExpression, string propertyName, object value, bool mandatory);

        void UnregisterSetAction(object element, string conditionExpression, string propertyName, bool mandatory, bool removeEmptyCondition);

        void UnregisterAllConditions(object element, bool mandatory);
    }
}
