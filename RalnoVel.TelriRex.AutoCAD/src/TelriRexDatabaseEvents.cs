/*
 * Watches a tracked document's database and sends each object change to the owner's event queue,
 * but only for objects whose ComponentXData carries an id. The constructor attaches all twelve
 * handlers through Init, and Finish detaches the same twelve. Without Finish, the database's event
 * lists keep this object reachable and its handlers keep firing. Every object handler passes
 * through IsActive. The begin, abort and end handlers for deep clones and inserts keep two
 * counters. DeepCloneCount decides how an append is labelled, and InsertCount blocks all object
 * events while it is above zero.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Dravidor.AutoCAD;
using System.Diagnostics;
using Autodesk.AutoCAD.EditorInput;
using System;
using RalnoVel.TelriRex.Business;
using System.Collections.Generic;


namespace RalnoVel.TelriRex.AutoCAD
{
	/// <summary>
	/// Database events of a tracked document
	/// </summary>
	public class TelriRexDatabaseEvents
	{
		/// <summary>
		/// Our parent document
		/// </summary>
		public TelriRexDocumentEvents Owner { get; set; }
		/// <summary>
		/// Count of the number of active inserts
		/// </summary>
		public int InsertCount { get; set; }
		/// <summary>
		/// Count of the number of active deep clones
		/// </summary>
		public int DeepCloneCount { get; set; }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The owner of this object</param>
		public TelriRexDatabaseEvents(TelriRexDocumentEvents owner)
		{
			this.Owner = owner;
			// Init reads Owner.Document at once, so the owner must already have its document when
			// this object is built.
			this.Init();
		}
		private void Init()
		{
			Document document = this.Owner.Document;
			Database db = document.Database;
			db.ObjectAppended += new ObjectEventHandler(this.OnObjectAppended);
			db.ObjectErased += new ObjectErasedEventHandler(this.OnObjectErased);
			db.ObjectModified += new ObjectEventHandler(this.OnObjectModified);
			db.ObjectReappended += new ObjectEventHandler(this.OnObjectReappended);
			db.ObjectUnappended += new ObjectEventHandler(this.OnObjectUnappended);
			db.ObjectOpenedForModify += new ObjectEventHandler(this.OnObjectOpenedForModify);
			db.BeginDeepClone += new IdMappingEventHandler(this.OnBeginDeepClone);
			db.DeepCloneAborted += new EventHandler(this.OnDeepCloneAborted);
			db.DeepCloneEnded += new EventHandler(this.OnDeepCloneEnded);
			db.BeginInsert += new BeginInsertEventHandler(this.OnBeginInsert);
			db.InsertAborted += new EventHandler(this.OnInsertAborted);
			db.InsertEnded += new EventHandler(this.OnInsertEnded);
		}
		/// <summary>
		/// Removal works with fresh delegate instances because delegates with the same target and
		/// method compare equal. If the owner's document is already null, nothing is detached.
		/// </summary>
		public void Finish()
		{
			Document document = this.Owner.Document;
			if (document != null)
			{
				Database db = document.Database;
				db.ObjectAppended -= new ObjectEventHandler(this.OnObjectAppended);
				db.ObjectErased -= new ObjectErasedEventHandler(this.OnObjectErased);
				db.ObjectModified -= new ObjectEventHandler(this.OnObjectModified);
				db.ObjectReappended -= new ObjectEventHandler(this.OnObjectReappended);
				db.ObjectUnappended -= new ObjectEventHandler(this.OnObjectUnappended);
				db.ObjectOpenedForModify -= new ObjectEventHandler(this.OnObjectOpenedForModify);
				db.BeginDeepClone -= new IdMappingEventHandler(this.OnBeginDeepClone);
				db.DeepCloneAborted -= new EventHandler(this.OnDeepCloneAborted);
				db.DeepCloneEnded -= new EventHandler(this.OnDeepCloneEnded);
				db.BeginInsert -= new BeginInsertEventHandler(this.OnBeginInsert);
				db.InsertAborted -= new EventHandler(this.OnInsertAborted);
				db.InsertEnded -= new EventHandler(this.OnInsertEnded);
			}
		}
		/// <summary>
		/// Shared by every instance. While null the timer calls do nothing. While set, it
		/// accumulates handler time across calls and is never reset here.
		/// </summary>
		public static Stopwatch Timer { get; set; }
		private void TimerStart()
		{
			if (Timer != null)
				Timer.Start();
		}
		private void TimerStop()
		{
			if (Timer != null)
				Timer.Stop();
		}
		/// <param name="sender">The database of the object</param>
		/// <returns>A value indicating if we should return</returns>
		private bool IsActive(object sender)
		{
			// Events pass only when the owner's State is true, no insert is running and
			// DwgOpenReactor does not hold the sender database. For example, with InsertCount at 1
			// the result is false whatever the state.
			if (this.Owner.State)
			{
				if (this.InsertCount == 0)
				{
					// If sender is not a Database, the as cast yields null and null is what
					// reaches HasDatabase.
					Database database = sender as Database;
					return !DwgOpenReactor.HasDatabase(database);
				}
			}
			return false;
		}
		/// <param name="sender">The database of the object</param>
		/// <param name="e">The event args</param>
		private void OnObjectAppended(object sender, ObjectEventArgs e)
		{
			try
			{
				// The timer starts before the gate check, and the finally block stops it even on
				// the early return, so filtered events are timed too.
				this.TimerStart();
				if (!this.IsActive(sender))
					return;
				DBObject obj = e.DBObject;
				// Objects whose data has no id are ignored.
				ComponentXData data = new ComponentXData(obj);
				// While any deep clone is open (DeepCloneCount above 0), a new object is queued as
				// Cloned instead of Appended.
				if (data.HasId)
					this.Owner.AddToQueue(this.DeepCloneCount > 0 ? TelriRexEventItem.Type.Cloned : TelriRexEventItem.Type.Appended, data);
			}
			catch (Exception x)
			{
				// Exceptions go to ShowException and are not rethrown out of the database event.
				x.ShowException();
			}
			finally
			{
				this.TimerStop();
			}
		}
		/// <param name="sender">The database of the object</param>
		/// <param name="e">The event args</param>
		private void OnObjectErased(object sender, ObjectErasedEventArgs e)
		{
			try
			{
				this.TimerStart();
				if (!this.IsActive(sender))
					return;
				DBObject obj = e.DBObject;
				ComponentXData data = new ComponentXData(obj);
				// e.Erased selects Erased or Unerased. Objects without an id are not dropped;
				// their ObjectId goes to Queue.UpdateQueue instead of AddToQueue.
				if (data.HasId)
					this.Owner.AddToQueue(e.Erased ? TelriRexEventItem.Type.Erased : TelriRexEventItem.Type.Unerased, data);
				else
					this.Owner.Queue.UpdateQueue(e.Erased ? TelriRexEventItem.Type.Erased : TelriRexEventItem.Type.Unerased, e.DBObject.ObjectId);
			}
			catch (Exception x)
			{
				x.ShowException();
			}
			finally
			{
				this.TimerStop();
			}
		}
		/// <param name="sender">The database of the object</param>
		/// <param name="e">The event args</param>
		private void OnObjectModified(object sender, ObjectEventArgs e)
		{
			AutoTransaction trans = null;
			try
			{
				this.TimerStart();
				if (!this.IsActive(sender))
					return;
				DBObject obj = e.DBObject;
				ComponentXData data = new ComponentXData(obj);
				// Queued as the same Modified type that OnObjectOpenedForModify uses.
				if (data.HasId)
					this.Owner.AddToQueue(TelriRexEventItem.Type.Modified, data);
			}
			catch (Exception x)
			{
				x.ShowException();
			}
			finally
			{
				if (trans != null)
					trans.Dispose();
				this.TimerStop();
			}
		}
		/// <param name="sender">The database of the object</param>
		/// <param name="e">The event args</param>
		private void OnObjectReappended(object sender, ObjectEventArgs e)
		{
			try
			{
				this.TimerStart();
				if (!this.IsActive(sender))
					return;
				DBObject obj = e.DBObject;
				ComponentXData data = new ComponentXData(obj);
				if (data.HasId)
					this.Owner.AddToQueue(TelriRexEventItem.Type.Reappended, data);
			}
			catch (Exception x)
			{
				x.ShowException();
			}
			finally
			{
				this.TimerStop();
			}
		}
		/// <param name="sender">The database of the object</param>
		/// <param name="e">The event args</param>
		private void OnObjectUnappended(object sender, ObjectEventArgs e)
		{
			try
			{
				this.TimerStart();
				if (!this.IsActive(sender))
					return;
				DBObject obj = e.DBObject;
				ComponentXData data = new ComponentXData(obj);
				if (data.HasId)
					this.Owner.AddToQueue(TelriRexEventItem.Type.Unappended, data);
			}
			catch (Exception x)
			{
				x.ShowException();
			}
			finally
			{
				this.TimerStop();
			}
		}
		/// <param name="sender">The database of the object</param>
		/// <param name="e">The event args</param>
		private void OnObjectOpenedForModify(object sender, ObjectEventArgs e)
		{
			try
			{
				this.TimerStart();
				if (!this.IsActive(sender))
					return;
				DBObject obj = e.DBObject;
				ComponentXData data = new ComponentXData(obj);
				// Opening for write already queues Modified, so an object that is opened and then
				// changed reaches the queue through both this handler and OnObjectModified.
				if (data.HasId)
					this.Owner.AddToQueue(TelriRexEventItem.Type.Modified, data);
			}
			catch (Exception x)
			{
				x.ShowException();
			}
			finally
			{
				this.TimerStop();
			}
		}
		private void OnBeginDeepClone(object sender, IdMappingEventArgs e)
		{
			// A begin adds one and either an abort or an end takes one away. After two nested
			// begins and one end the count is 1, so appends are still labelled Cloned.
			this.DeepCloneCount = this.DeepCloneCount + 1;
		}
		private void OnDeepCloneAborted(object sender, EventArgs e)
		{
			this.DeepCloneCount = this.DeepCloneCount - 1;
		}
		private void OnDeepCloneEnded(object sender, EventArgs e)
		{
			this.DeepCloneCount = this.DeepCloneCount - 1;
		}
		private void OnBeginInsert(object sender, BeginInsertEventArgs e)
		{
			// While InsertCount is above zero, IsActive returns false, so objects written during
			// an insert are not queued at all.
			this.InsertCount = this.InsertCount + 1;
		}
		private void OnInsertAborted(object sender, EventArgs e)
		{
			this.InsertCount = this.InsertCount - 1;
		}
		private void OnInsertEnded(object sender, EventArgs e)
		{
			this.InsertCount = this.InsertCount - 1;
		}
	}
}
