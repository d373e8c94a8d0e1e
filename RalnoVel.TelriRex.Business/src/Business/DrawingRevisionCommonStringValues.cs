using System;
using System.Linq;
using System.Threading.Tasks;
using RalnoVel.TelriRex.DalEf;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;

namespace RalnoVel.TelriRex.Business
{
    /// <summary>
    /// Suggestion lists of revision statuses and descriptions for one project, merging predefined
    /// common strings with values already stored on that project's revisions.
    /// </summary>
    public class DrawingRevisionCommonStringValues
	{
		#region Business Properties

		public string[] Statuses { get; private set; }
		public string[] Descriptions { get; private set; }
        
		#endregion

		#region Validation Rules

		#endregion
        
		#region Cloning 

		/// <summary>
		/// Copies the arrays so a caller can edit its copy without changing the source; both arrays
		/// must be non-null or Clone throws.
		/// </summary>
		public DrawingRevisionCommonStringValues Clone()
		{
			var clone = new DrawingRevisionCommonStringValues
            {
                Statuses = (string[])Statuses.Clone(),
                Descriptions = (string[])Descriptions.Clone()
            };
			return clone;
		}

		#endregion

		#region Factory Methods
        
		/// <summary>
		/// Get strings arrays from the database. This call forces synchronous processing. 
		/// For async processing, use the overload with async-await.
		/// </summary>
		public static DrawingRevisionCommonStringValues GetArrays(Guid projectId)
		{
			// The command runs through the data portal, so the query runs wherever the portal is
			// configured to execute.
			var cmd = CommandGetValues.Execute(projectId);
			var instance = new DrawingRevisionCommonStringValues
			{
                Statuses = cmd.Statuses,
                Descriptions = cmd.Descriptions
            };
			return instance;
		}

		/// <summary>
		/// Get strings arrays from the database using async/await. 
		/// </summary>
		public static async Task<DrawingRevisionCommonStringValues> GetArraysAsync(Guid projectId)
		{
			var cmd = await CommandGetValues.ExecuteAsync(projectId);
			var instance = new DrawingRevisionCommonStringValues
            {
                Statuses = cmd.Statuses,
                Descriptions = cmd.Descriptions
            };
			return instance;
		}

		private DrawingRevisionCommonStringValues()
		{ 
		}

		#endregion

		#region Child Data Access

		/// <summary>
		/// Nested command so that the query can run server side without the authorization rules
		/// applied to the public business types.
		/// </summary>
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
			
			public string[] Statuses { get; private set; }
			public string[] Descriptions { get; private set; }
            		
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

			/// <summary>
			/// Common strings apply to every project, while stored values are limited to the given
			/// project; null and empty values are left out so they never appear as suggestions.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				// Determine the statuses and descriptions 
				using (var context = new EfDbContext(ConnectionStringHelper.ConnectionString))
				{
					// getting the statuses and descriptions first from the predefined common strings
					var s1 = 
                        from s in context.CommonStrings
                        where s.Type == (int)CommonStringType.DrawingRevisionStatus
                        select s.Value; 
					var s2 =
						(from d in context.DrawingRevisions
                         where 
                             d.Drawing.DrawingBase.JobBase.ProjectId == ProjectId &&
                             d.Status != null && d.Status != String.Empty
						 select d.Status).Distinct();
                    // Merging and ordering of the two sources, including any overlap between them,
                    // is left to SortValueItemsHelper.
                    Statuses = SortValueItemsHelper.GetSortedValues(s1, s2);					

					var s3 = 
                        from s in context.CommonStrings
                        where s.Type == (int)CommonStringType.DrawingRevisionDescription
                        select s.Value; 
					var s4 =
						(from d in context.DrawingRevisions
                         where 
                             d.Drawing.DrawingBase.JobBase.ProjectId == ProjectId &&
                             d.Description != null && d.Description != String.Empty
						 select d.Description).Distinct();
                    Descriptions = SortValueItemsHelper.GetSortedValues(s3, s4);					
				}
			}
			#endregion
		}
		#endregion
	}
}
