/*
 * Collects, for one project, two arrays of known values: sender names and subjects of incoming
 * issues. Both factories build the nested command, run it through the CSLA data portal, and copy
 * the arrays from the returned command into a new instance. The private constructor leaves these
 * factories as the only way to get an instance. The database work happens in DataPortal_Execute,
 * which fills Froms from three sources and Subjects from two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RalnoVel.TelriRex.Business
{
    public class InIssueCommonStringValues
    {
        public string[] Froms { get; private set; }

        public string[] Subjects { get; private set; }

        public static InIssueCommonStringValues GetArrays(Guid projectId)
        {
            var cmd = CommandGetValues.Execute(projectId);
            var value = new InIssueCommonStringValues();
            value.Froms = cmd.Froms;
            value.Subjects = cmd.Subjects;
            return value;
        }

        public static async Task<InIssueCommonStringValues> GetArraysAsync(Guid projectId)
        {
            var cmd = await CommandGetValues.ExecuteAsync(projectId);
            var value = new InIssueCommonStringValues();
            value.Froms = cmd.Froms;
            value.Subjects = cmd.Subjects;
            return value;
        }

        InIssueCommonStringValues()
        {
            // to force factory method usage
        }

        [Serializable]
        class CommandGetValues : Dravidor.Business.Csla.CslaCommandBase<CommandGetValues>
        {
            public static CommandGetValues Execute(Guid projectId)
            {
                var cmd = new CommandGetValues(projectId);
                // The data portal result is assigned back to cmd because the filled arrays are
                // read from the command the portal returns.
                cmd = Csla.DataPortal.Execute<CommandGetValues>(cmd);
                return cmd;
            }

            public static async Task<CommandGetValues> ExecuteAsync(Guid projectId)
            {
                var cmd = new CommandGetValues(projectId);
                cmd = await Csla.DataPortal.ExecuteAsync<CommandGetValues>(cmd);
                return cmd;
            }

            public Guid ProjectId { get; private set; }

            public string[] Froms { get; private set; }

            public string[] Subjects { get; private set; }

            void Create(Guid projectId)
            {
                ProjectId = projectId;
            }

            CommandGetValues(Guid projectId)
            {
                Create(projectId);
            }

            public CommandGetValues() { }

            protected override void DataPortal_Execute()
            {
                // The queries below are deferred and run only when enumerated, so each must be
                // consumed before the context is disposed at the end of this block.
                using (var ctx = new DalEf.EfDbContext(Dravidor.Cooperative.Business.ConnectionStringHelper.ConnectionString))
                {
                    // Yields the company name of the project, or nothing when its CompanyId is
                    // null.
                    var fromsIssue = from p in ctx.Projects
                                     where p.Id == ProjectId && p.CompanyId != null
                                     select p.Company.Name;

                    var fromsCompany =
                        from r in ctx.RelatedCompanies.Select(r => new { r, r.Company })
                        where r.r.ProjectId == ProjectId
                        orderby r.Company.Name
                        select r.Company.Name;

                    // Empty sender strings are left out, and Distinct below removes repeated
                    // senders. The three sources are then combined by
                    // SortValueItemsHelper.GetSortedValues, whose result becomes Froms.
                    var fromWhere = from i in ctx.InIssues
                                    where i.ProjectId == ProjectId && i.From != string.Empty
                                    orderby i.From
                                    select i.From;

                    var myFromArray = fromWhere.Distinct().ToArray();
                    Froms = Dravidor.Business.SortValueItemsHelper.GetSortedValues(fromsIssue, fromsCompany, myFromArray);

                    // Global subjects are not filtered by project, and duplicates among them are
                    // kept as they are.
                    var subjectsGlobal = from s in ctx.CommonStrings
                                         where s.Type == (int)CommonStringType.InIssueSubject
                                         orderby s.Value
                                         select s.Value;

                    var subjectsProject = from i in ctx.InIssues
                                          where i.ProjectId == ProjectId && i.Subject != string.Empty
                                          orderby i.Subject
                                          select i.Subject;

                    var subject0 = subjectsProject.Distinct().ToArray();

                    var subjects = new List<string>();
                    subjects.AddRange(subjectsGlobal);

                    // A project subject is added only when it is not already present, using
                    // case-sensitive string equality. For example, global Claim and Offer plus
                    // project Claim and Delay give Claim, Offer, Delay, which Sort turns into
                    // Claim, Delay, Offer.
                    foreach (var s in subject0)
                    {
                        if (!subjects.Contains(s))
                            subjects.Add(s);
                    }

                    // Sorting is needed because the added project subjects are appended after the
                    // global ones.
                    subjects.Sort();

                    Subjects = subjects.ToArray();
                }
            }
        }
    }
}
