/*
 * Builds the bolt report's typed DataSet from four tables and two relations. Each table's
 * constructor declares its columns by name and type, and the relations link jobs to drawings and
 * drawings to bolts. Typed rows read values by column name through Get<T>, and job and drawing
 * rows walk down the relations with GetChildRows. Every lookup is by string, so a column name must
 * match exactly in the table constructor, the relation and the row accessor, or it fails at run
 * time.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Reports.BoltReports
{
    /// <summary>
    /// The bolt report's DataSet: the project, its jobs, their drawings and the drawings' bolts.
    /// The columns carry the property names of ProjectData, JobData, DrawingData and BoltData, which
    /// Data copies in with an ObjectAdapter. Deleting a job deletes its drawings and their bolts.
    /// </summary>
    public class DsData : DataSet
    {
        /// <summary>
        /// The tables are created and added before the relations, because a DataRelation can only
        /// join columns of tables that already belong to this DataSet. Adding the relations first
        /// would fail.
        /// </summary>
        public DsData()
        {
            DataSetName = "DsData";
            Project = new ProjectDataTable();
            Job = new JobDataTable();
            Drawing = new DrawingDataTable();
            Bolt = new BoltDataTable();
            // The tables are added in parent-to-child order, but only the relations below tie them
            // together. Project is not linked to Job by any relation.
            Tables.Add(Project);
            Tables.Add(Job);
            Tables.Add(Drawing);
            Tables.Add(Bolt);
            // This Relations.Add overload also creates constraints: a unique constraint on Job.Id
            // and a foreign key on Drawing.JobId. A duplicate job Id, or a drawing whose JobId has
            // no job row, throws while constraints are enforced. Jobs must therefore be loaded
            // before drawings.
            Relations.Add("Job_Drawing", Job.Columns["Id"], Drawing.Columns["JobId"]);
            // The same rule applies one level down. Bolt.DrawingId must match an existing
            // Drawing.Id, so drawings must be loaded before their bolts, and Drawing.Id must be
            // unique.
            Relations.Add("Drawing_Bolt", Drawing.Columns["Id"], Bolt.Columns["DrawingId"]);
        }

        /// <summary>
        /// Each table is assigned once in the constructor. The private setter stops callers from
        /// replacing it with a table that is not in Tables.
        /// </summary>
        public ProjectDataTable Project { get; private set; }

        public JobDataTable Job { get; private set; }

        public DrawingDataTable Drawing { get; private set; }

        public BoltDataTable Bolt { get; private set; }

        public class ProjectDataTable : TypedDataTable<ProjectRow>
        {
            public ProjectDataTable()
                : base("Project")
            {
                // The project Id is declared as a Guid with AddColumn. No relation uses it, so
                // nothing enforces that job rows refer to it.
                AddColumn("Id", typeof(Guid));
                AddColumn("Number", typeof(string));
                AddColumn("Name", typeof(string));
                AddColumn("ClientName", typeof(string));
                // NumberAndName has no typed accessor on ProjectRow, so it can only be read by
                // column name.
                AddColumn("NumberAndName", typeof(string));
            }

            /// <summary>
            /// Returns this table's own row type, so its rows are ProjectRow objects with the
            /// accessors below.
            /// </summary>
            protected override ProjectRow NewTypedRow(DataRowBuilder builder)
            {
                return new ProjectRow(builder);
            }
        }

        public class ProjectRow : TypedDataRow
        {
            internal ProjectRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Number { get { return Get<string>("Number"); } }

            public string Name { get { return Get<string>("Name"); } }

            public string ClientName { get { return Get<string>("ClientName"); } }
        }

        public class JobDataTable : TypedDataTable<JobRow>
        {
            public JobDataTable()
                : base("Job")
            {
                // The Id column comes from AddIdColumn rather than AddColumn. The Job_Drawing
                // relation still finds it by the name Id.
                AddIdColumn();
                // ProjectId is plain data. No relation checks it against the Project table.
                AddColumn("ProjectId", typeof(Guid));
                AddColumn("Number", typeof(string));
                AddColumn("Name", typeof(string));
            }

            protected override JobRow NewTypedRow(DataRowBuilder builder)
            {
                return new JobRow(builder);
            }
        }

        public class JobRow : TypedDataRow
        {
            internal JobRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public Guid Id { get { return Get<Guid>("Id"); } }

            public string Number { get { return Get<string>("Number"); } }

            /// <summary>
            /// Returns the drawings whose JobId equals this job's Id, through the Job_Drawing
            /// relation. The array cast needs the returned array's runtime type to be DrawingRow[];
            /// a plain DataRow[] would throw InvalidCastException.
            /// </summary>
            public DrawingRow[] GetDrawingRows()
            {
                return (DrawingRow[])GetChildRows("Job_Drawing");
            }
        }

        public class DrawingDataTable : TypedDataTable<DrawingRow>
        {
            public DrawingDataTable()
                : base("Drawing")
            {
                // Drawing.Id is the parent column of Drawing_Bolt, so the relation's unique
                // constraint applies to it.
                AddIdColumn();
                AddColumn("JobId", typeof(Guid));
                AddColumn("Number", typeof(string));
                AddColumn("AlternativeNumber", typeof(string));
                AddColumn("CurrentRevisionCode", typeof(string));
                AddColumn("Title1", typeof(string));
                AddColumn("Title2", typeof(string));
                // Title1Comma2 and Title1NewLine2 are separate stored columns. Nothing in this
                // class derives them from Title1 and Title2, so their values must arrive with the
                // copied data.
                AddColumn("Title1Comma2", typeof(string));
                AddColumn("Title1NewLine2", typeof(string));
            }

            protected override DrawingRow NewTypedRow(DataRowBuilder builder)
            {
                return new DrawingRow(builder);
            }
        }

        public class DrawingRow : TypedDataRow
        {
            internal DrawingRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Only Number has a typed accessor. The titles, revision code and JobId are read by
            /// column name.
            /// </summary>
            public string Number { get { return Get<string>("Number"); } }

            /// <summary>
            /// Returns the bolts whose DrawingId equals this drawing's Id, through Drawing_Bolt,
            /// with the same array-type requirement as GetDrawingRows.
            /// </summary>
            public BoltRow[] GetBoltRows()
            {
                return (BoltRow[])GetChildRows("Drawing_Bolt");
            }
        }

        public class BoltDataTable : TypedDataTable<BoltRow>
        {
            public BoltDataTable()
                : base("Bolt")
            {
                AddIdColumn();
                AddColumn("DrawingId", typeof(Guid));
                AddColumn("MemberMark", typeof(string));
                AddColumn("Location", typeof(string));
                // Quantity and the five washer and nut counts are int columns. Their accessors
                // read them with Get<int>, and the two types must agree.
                AddColumn("Quantity", typeof(int));
                AddColumn("Description", typeof(string));
                AddColumn("Diameter", typeof(double));
                // MDiameter is a string column beside the numeric Diameter. BoltRow exposes only
                // MDiameter, so Diameter and Length can be read only by column name.
                AddColumn("MDiameter", typeof(string));
                AddColumn("Length", typeof(double));
                AddColumn("Grade", typeof(string));
                AddColumn("Tension", typeof(string));
                AddColumn("GripPly", typeof(string));
                AddColumn("Treatment", typeof(string));
                AddColumn("LoadWashers", typeof(int));
                AddColumn("ExtraWashers", typeof(int));
                AddColumn("BevelWashers", typeof(int));
                AddColumn("LockNuts", typeof(int));
                AddColumn("NylocNuts", typeof(int));
                AddColumn("Notes", typeof(string));
                // The six mass columns are doubles, one for the bolt and one for each washer and
                // nut count.
                AddColumn("Mass", typeof(double));
                AddColumn("LoadWashersMass", typeof(double));
                AddColumn("ExtraWashersMass", typeof(double));
                AddColumn("BevelWashersMass", typeof(double));
                AddColumn("LockNutsMass", typeof(double));
                AddColumn("NylocNutsMass", typeof(double));
            }

            protected override BoltRow NewTypedRow(DataRowBuilder builder)
            {
                return new BoltRow(builder);
            }
        }

        public class BoltRow : TypedDataRow
        {
            internal BoltRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Each accessor repeats a column name from BoltDataTable. Renaming a column there
            /// without changing the string here breaks the lookup at run time, not at compile time.
            /// </summary>
            public string MemberMark { get { return Get<string>("MemberMark"); } }

            public string Location { get { return Get<string>("Location"); } }

            public string GripPly { get { return Get<string>("GripPly"); } }

            public int Quantity { get { return Get<int>("Quantity"); } }

            public string MDiameter { get { return Get<string>("MDiameter"); } }

            public string Description { get { return Get<string>("Description"); } }

            public string Grade { get { return Get<string>("Grade"); } }

            public string Tension { get { return Get<string>("Tension"); } }

            public string Treatment { get { return Get<string>("Treatment"); } }

            /// <summary>
            /// The count accessors pair with the mass accessors below: LoadWashers with
            /// LoadWashersMass, and so on for each of the five kinds.
            /// </summary>
            public int LoadWashers { get { return Get<int>("LoadWashers"); } }

            public int ExtraWashers { get { return Get<int>("ExtraWashers"); } }

            public int BevelWashers { get { return Get<int>("BevelWashers"); } }

            public int LockNuts { get { return Get<int>("LockNuts"); } }

            public int NylocNuts { get { return Get<int>("NylocNuts"); } }

            public string Notes { get { return Get<string>("Notes"); } }

            /// <summary>
            /// The mass accessors read doubles, matching the typeof(double) columns declared in
            /// BoltDataTable.
            /// </summary>
            public double Mass { get { return Get<double>("Mass"); } }

            public double LoadWashersMass { get { return Get<double>("LoadWashersMass"); } }

            public double ExtraWashersMass { get { return Get<double>("ExtraWashersMass"); } }

            public double BevelWashersMass { get { return Get<double>("BevelWashersMass"); } }

            public double LockNutsMass { get { return Get<double>("LockNutsMass"); } }

            public double NylocNutsMass { get { return Get<double>("NylocNutsMass"); } }
        }
    }
}
