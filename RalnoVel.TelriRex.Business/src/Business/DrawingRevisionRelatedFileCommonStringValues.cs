using System;
using System.Linq;
using System.Threading.Tasks;
using Csla;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Suggestion list of the related-file codes already used on the given project's revisions.
    /// </summary>
    public class DrawingRevisionRelatedFileCommonStringValues
	{
		#region Business Properties

		public string[] Codes { get; private set; }

		#endregion

		#region Validation Rules

		#endregion

		#region Cloning 

		public DrawingRevisionRelatedFileCommonStringValues Clone()
		{
			var clone = new DrawingRevisionRelatedFileCommonStringValues();
			// Codes must be non-null, or Clone throws.
			clone.Codes = (string[])Codes.Clone(); 
			return clone;
		}

		#endregion

		#region Factory Methods
        
		/// <summary>
		/// Get strings arrays from the database. This call forces synchronous processing. 
		/// For async processing, use the overload with async-await.
		/// </summary>
		public static DrawingRevisionRelatedFileCommonStringValues GetArrays(Guid projectId)
		{
			var cmd = CommandGetValues.Execute(projectId);
			var instance = new DrawingRevisionRelatedFileCommonStringValues
			{
				Codes = cmd.Codes
            };
			return instance;
		}

		/// <summary>
		/// Get strings arrays from the database using async/await. 
		/// </summary>
		public static async Task<DrawingRevisionRelatedFileCommonStringValues> GetArraysAsync(Guid projectId)
		{
			var cmd = await CommandGetValues.ExecuteAsync(projectId);
			var instance = new DrawingRevisionRelatedFileCommonStringValues
            { 
                Codes = cmd.Codes
            };
			return instance;
		}

		private DrawingRevisionRelatedFileCommonStringValues()
		{ }

		#endregion

		#region Child Data Access

		[Serializable]
		private class CommandGetValues : CslaCommandBase<CommandGetValues>
		{
			#region Methods / Factory Methods 

			public static CommandGetValues Execute(Guid projectId)
			{
				var cmd = new CommandGetValues(projectId);
				cmd = Csla.DataPortal.Execute<CommandGetValues>(cmd);
				return cmd;
			}

            public static async Task<CommandGetValues> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetValues(projectId);
                cmd = await Csla.DataPortal.ExecuteAsync<CommandGetValues>(cmd);
                return cmd; 
            }
			
			#endregion

            #region Authorization Rules

            // This is a local command class used to avoid authorization issues
            
            #endregion

            #region Business Properties

            public Guid ProjectId { get; private set; }

			public string[] Codes { get; private set; }
            		
			#endregion

			#region Constructors

			private void Create(Guid projectId)
			{
                ProjectId = projectId; 
			}

			private CommandGetValues(Guid projectId)
			{ 
                Create(projectId);
			}

			/// <summary>
			/// MUST BE PUBLIC FOR SERIALIZATION 
			/// This constructor is required by the MobileFormatter to deserialize
			/// command objects.
			/// Other constructors or factory methods cannot be used due to limitations
			/// in .NET serialization. 
			/// </summary>
			// ReSharper disable once EmptyConstructor
			public CommandGetValues()
			{
			}
			
			#endregion

			#region Server-Side Code 

			protected override void DataPortal_Execute()
			{
				// Determine the codes 
				using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// Only empty codes are filtered out; null codes are not excluded by this
					// condition.
					var cs = from r in context.DrawingRevisionRelatedFiles
						where r.DrawingRevision.Drawing.DrawingBase.JobBase.ProjectId == ProjectId  && r.Code != String.Empty
						orderby r.Code 
						select r.Code; 
					// Distinct after orderby is not guaranteed to keep the order, so the final
					// order comes from SortValueItems.
					var codes = cs.Distinct();
					var codesSortLevelItems = new SortValueItems(); 
					foreach (var item in codes) codesSortLevelItems.Add(item);
					Codes = codesSortLevelItems.GetSortedValues();
				}
			}
			#endregion
		}
		#endregion
	}
}
