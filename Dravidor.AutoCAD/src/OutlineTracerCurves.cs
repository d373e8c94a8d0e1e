/*
 * Holds traced outline curves, counts how many are closed, and disposes every held curve the first
 * time the list is disposed.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Dravidor.AutoCAD
{
	public class OutlineTracerCurves: List<OutlineTracerCurve>, IDisposable
	{
		#region Private fields

		private bool m_isDisposed = false;

		#endregion Private fields

		/// <summary>
		/// Recounted by a full scan on every read, so an empty list gives 0.
		/// </summary>
		public int ClosedCount
		{
			get
			{
				var closed = 0;
				foreach (var c in this)
				{
					if (c.IsClosed)
					{
						closed++;
					}
				}
				return closed;
			}
		}

		#region IDisposable members

		#region Public methods

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion Public methods

		#region Protected Methods

		protected virtual void Dispose(bool isDisposing)
		{
			if (m_isDisposed)
			{
				return;
			}
			// Set before the loop so repeated Dispose calls return early, and the isDisposing flag
			// is not checked.
			m_isDisposed = true;

			foreach (OutlineTracerCurve segment in this)
			{
				segment.Dispose();
			}
		}

		#endregion Protected Methods

		#endregion IDisposable members
	}
}
