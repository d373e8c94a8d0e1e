/*
 * A singleton, created on first access, that raises application-wide notifications when objects
 * are saved or deleted. Callers invoke OnObjectSaved or OnObjectDeleted on Instance, and
 * subscribers receive the object itself, or for a deletion a type and id. The event args are
 * created only when at least one handler is attached.
 */
using System;
using Dravidor.Business;

namespace Dravidor.Windows;

public class ObjectEventHelper
{
    static ObjectEventHelper s_instance;
    public static ObjectEventHelper Instance
    {
        get
        {
            if (s_instance is null)
                s_instance = new ObjectEventHelper();
            return s_instance;
        }
    }
    public event EventHandler<ObjectSavedEventArgs> ObjectSaved;
    public void OnObjectSaved(object sender, object obj)
    {
        if (ObjectSaved is not null)
            ObjectSaved(sender, new ObjectSavedEventArgs(obj));
    }
    public event EventHandler<ObjectDeletedEventArgs> ObjectDeleted;
    public void OnObjectDeleted(object sender, object obj)
    {
        if (ObjectDeleted is not null)
            ObjectDeleted(sender, new ObjectDeletedEventArgs(obj));
    }
    public void OnObjectDeleted(object sender, Type type, Guid id)
    {
        if (ObjectDeleted is not null)
            ObjectDeleted(sender, new ObjectDeletedEventArgs(type, id));
    }
}

public class ObjectSavedEventArgs : EventArgs
{
    public object Object { get; private set; }
    public ObjectSavedEventArgs(object obj)
    {
        Object = obj;
    }
}

public class ObjectDeletedEventArgs : EventArgs
{
    public Type Type { get; private set; }
    public Guid Id { get; private set; }
    public object Object { get; private set; }
    /// <summary>
    /// Object stays null here, so handlers must rely on Type and Id.
    /// </summary>
    public ObjectDeletedEventArgs(Type type, Guid id)
    {
        Type = type;
        Id = id;
    }
    /// <summary>
    /// Id stays Guid.Empty when obj does not implement IHasId, and a null obj throws at GetType.
    /// </summary>
    public ObjectDeletedEventArgs(object obj)
    {
        Object = obj;
        Type = obj.GetType();
        var hasId = obj as IHasId;
        if (hasId is not null)
            Id = hasId.Id;
    }
}
