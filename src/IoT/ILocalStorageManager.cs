/*
 * Contract for per-device storage. It mixes XML-returning table reads, string-based saves of
 * variable changes and events, and typed storage and queries of entities and events. ScalarQuery
 * reduces a DeviceQuery to one double, with the reduction chosen by ScalarResult.
 * StorageManagerFactory.GetDeviceStorageManager calls SetStorageId right after creating an
 * instance, so an implementation gets its id after construction.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace IoT
    {
    public interface ILocalStorageManager
        {

        XmlDocument RetrieveTable( string propertyName, string ns );
        XmlDocument RetrieveTable( string query ); 
        void SaveToVariableChanged( string name, string nspace, string value );
        void SaveToVariableChangedWithTime( string name, string nspace, string value, DateTime timestamp );
        void SaveEventWithTime( string localEventState, string subscription, string eventContent, DateTime timestamp );
        void SaveEvent( string localEventState, string subscription, string eventContent );
        void SaveToVarTable( string variablename, string value, DateTime theTime );

        XmlDocument RetrieveEventLog();

        List<IotEntity> Query(DeviceQuery query);
        void Store(IotEntity state);
        void StoreEvent(IotEventItem eventItem);
        List<IotEventItem> QueryEvent(EventQuery query);

        double ScalarQuery(DeviceQuery observationQuery, ScalarResult scalar);

        void SetStorageId(string id);
        }
    }
