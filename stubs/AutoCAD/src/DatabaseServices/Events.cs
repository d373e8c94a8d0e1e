// Stand-in for AutoCAD: the DatabaseServices event handlers and arguments the code subscribes to.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
    public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);
    public delegate void IdMappingEventHandler(object sender, IdMappingEventArgs e);
    public delegate void BeginInsertEventHandler(object sender, BeginInsertEventArgs e);
    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(DBObject dbObject) { DBObject = dbObject; }
        public DBObject DBObject { get; }
    }

    public class ObjectErasedEventArgs : ObjectEventArgs
    {
        public ObjectErasedEventArgs(DBObject dbObject, bool erased) : base(dbObject) { Erased = erased; }
        public bool Erased { get; }
    }

    public class IdMappingEventArgs : EventArgs
    {
        public IdMappingEventArgs(IdMapping idMapping) { IdMapping = idMapping; }
        public IdMapping IdMapping { get; }
    }

    public class BeginInsertEventArgs : EventArgs
    {
        public BeginInsertEventArgs(Database from, string blockName) { From = from; BlockName = blockName; }
        public Database From { get; }
        public string BlockName { get; }
    }

    public class DatabaseIOEventArgs : EventArgs
    {
        public DatabaseIOEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }
}
