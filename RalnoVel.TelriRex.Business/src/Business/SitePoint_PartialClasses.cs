/*
 * Groups the create options into copy-from-stream and copy-from-point pairs, and provides the
 * outer record for streaming a point. On write, the wrapper emits the point's Id and then the
 * point as a child. On read, it loads the Id first; GetChild then reuses the point with that Id or
 * adds a new one to the model's SitePoints. EndReadValues finally gives stream copies new ids and
 * rechecks their rules.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Rules;
using Dravidor.Business;
using Dravidor.Cooperative.Business;
using Dravidor.Data;
using Dravidor.Geometry;

namespace RalnoVel.TelriRex.Business
{
	#region SitePointCreateOptionsExtensions
	public static class SitePointCreateOptionsExtensions {
		public static bool IsNewCopyFromStream(this SitePointCreateOptions value) {
			return value == SitePointCreateOptions.NewCopyFromStreamThisModel ||
				 value == SitePointCreateOptions.NewCopyFromStreamOtherModel;
		}

		public static bool IsNewCopyFromSitePoint(this SitePointCreateOptions value) {
			return value == SitePointCreateOptions.NewCopyFromSitePointThisModel ||
				 value == SitePointCreateOptions.NewCopyFromSitePointOtherModel;
		}
	}

	#endregion

	#region SitePointStreamWrapper
	public class SitePointStreamWrapper : IStreamable {

		#region Fields
		private Guid m_id;
		private SitePoint m_sitePoint;
		private Model m_model;
		private SitePointCreateOptions m_options;
		#endregion

		/// <summary>
		/// Prefers the attached point's Id and falls back to the Id loaded from the stream before a
		/// point is resolved.
		/// </summary>
		public Guid Id {
			get { if (m_sitePoint != null) return m_sitePoint.Id; else return m_id; }
		}

		public SitePoint SitePoint { get { return m_sitePoint; } set { m_sitePoint = value; } }

		#region Factory Methods
		public static SitePointStreamWrapper NewSitePointStreamWrapper(SitePoint sitePoint) {
			return new SitePointStreamWrapper(sitePoint);
		}

		public static SitePointStreamWrapper NewSitePointStreamWrapper(Model model, SitePointCreateOptions options) {
			return new SitePointStreamWrapper(model, options);
		}

		/// <summary>
		/// Used for writing, wrapping an existing point and its model.
		/// </summary>
		private SitePointStreamWrapper(SitePoint sitePoint) {
			m_id = sitePoint.Id;
			m_sitePoint = sitePoint;
			m_model = sitePoint.Model;
		}

		/// <summary>
		/// Used for reading, with no point until GetChild supplies one.
		/// </summary>
		private SitePointStreamWrapper(Model model, SitePointCreateOptions options) {
			m_model = model;
			m_options = options;
		}
		#endregion

		#region IStreamable Members

		public void WriteFields(IStreamWriter writer) {
			writer.WriteField((int)FieldId.Id, m_sitePoint.Id);
			writer.WriteChild((int)FieldId.SitePoint, m_sitePoint);
		}

		public object BeginReadValues() {
			return null;
		}

		public void LoadField(object readController, int fieldId, object value) {
			switch ((FieldId)fieldId) {
				case FieldId.Id:
					m_id = (Guid)value;
					break;
				default:
					break;
			}
		}

		public void EndReadValues(object readController) {
			// Stream copies get fresh ids so they do not collide with their source. This relies on
			// GetChild having set m_sitePoint.
			if (m_options.IsNewCopyFromStream()) {
				m_sitePoint.GenerateNewIds();
				m_sitePoint.CheckRules();
			}
		}

		public IStreamable GetChild(object readController, int childId) {
			switch (childId) {
				case (int)FieldId.SitePoint:
					var sitePoints = m_model.SitePoints;

					SitePoint sitePoint = null;
					// Only the None option looks for an existing point with the streamed Id. Any
					// other option, or no match, adds a new point created with those options.
					if (m_options == SitePointCreateOptions.None)
						sitePoint = sitePoints.GetSitePoint(m_id);
					if (sitePoint == null)
						sitePoint = sitePoints.AddNewSitePoint(m_options);

					this.SitePoint = sitePoint;
					return sitePoint;
				default:
					break;
			}
			return null;
		}

		void IStreamable.MarkDirty() {
		}
		#endregion

		#region FieldId enum
		private enum FieldId
		{
			Id = 1,
			
			SitePoint = 100
		}

		#endregion
	}

	#endregion
}
