/*
 * Builds a typed DataSet of five tables linked by three named relations, Job to Drawing to
 * MaterialSchedule to MaterialScheduleItem. Each table derives from TypedDataTable, declares its
 * columns in its constructor and creates its own row class in NewTypedRow. The rows read values by
 * column name through Get and follow the relations by name. The Project table is not related to
 * Job.
 */
using System;
using System.Data;

namespace RalnoVel.TelriRex.Reports.MaterialListing
{
    /// <summary>
    /// The material listings' DataSet: the project, its jobs, their drawings, the drawings'
    /// material schedules and the schedules' items in line order. The columns carry the property
    /// names of ProjectData, JobData, DrawingData, MaterialScheduleData and MaterialScheduleItemData,
    /// which Data copies in with an ObjectAdapter.
    /// </summary>
    public class DsData : DataSet
    {
        public DsData()
        {
            DataSetName = "DsData";
            Project = new ProjectDataTable();
            Job = new JobDataTable();
            Drawing = new DrawingDataTable();
            MaterialSchedule = new MaterialScheduleDataTable();
            MaterialScheduleItem = new MaterialScheduleItemDataTable();
            // The tables are added before any relation because a relation's columns must belong to
            // tables in this DataSet.
            Tables.Add(Project);
            Tables.Add(Job);
            Tables.Add(Drawing);
            Tables.Add(MaterialSchedule);
            Tables.Add(MaterialScheduleItem);
            // This Relations.Add overload also creates constraints: parent Ids must be unique, and
            // a child row's key must match an existing parent row. So a Job row has to be added
            // before its Drawing rows, and likewise down the chain. The relation names are the
            // strings the row properties below pass to GetParentRow and GetChildRows, so renaming
            // one breaks them.
            Relations.Add("Job_Drawing", Job.Columns["Id"], Drawing.Columns["JobId"]);
            Relations.Add("Drawing_MaterialSchedule", Drawing.Columns["Id"], MaterialSchedule.Columns["DrawingId"]);
            Relations.Add("MaterialSchedule_MaterialScheduleItem", MaterialSchedule.Columns["Id"], MaterialScheduleItem.Columns["MaterialScheduleId"]);
        }

        /// <summary>
        /// The tables are created once in the constructor; the private setters keep them from being
        /// replaced.
        /// </summary>
        public ProjectDataTable Project { get; private set; }

        public JobDataTable Job { get; private set; }

        public DrawingDataTable Drawing { get; private set; }

        public MaterialScheduleDataTable MaterialSchedule { get; private set; }

        public MaterialScheduleItemDataTable MaterialScheduleItem { get; private set; }

        /// <summary>
        /// The Id column is declared with AddColumn rather than AddIdColumn. The NumberAndName
        /// column has no property on ProjectRow and can only be read by name.
        /// </summary>
        public class ProjectDataTable : TypedDataTable<ProjectRow>
        {
            public ProjectDataTable()
                : base("Project")
            {
                AddColumn("Id", typeof(Guid));
                AddColumn("Number", typeof(string));
                AddColumn("Name", typeof(string));
                AddColumn("ClientName", typeof(string));
                AddColumn("NumberAndName", typeof(string));
            }

            /// <summary>
            /// Each table overrides NewTypedRow so that its rows are created as its own row class.
            /// The casts in the parent and child row accessors depend on this.
            /// </summary>
            protected override ProjectRow NewTypedRow(DataRowBuilder builder)
            {
                return new ProjectRow(builder);
            }
        }

        public class ProjectRow : TypedDataRow
        {
            /// <summary>
            /// The constructor is internal, so rows are created only through their table.
            /// </summary>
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
                // This table's Id is the parent key of the Job_Drawing relation.
                AddIdColumn();
                // ProjectId is an ordinary column: no relation links it to the Project table.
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

            /// <summary>
            /// JobRow exposes only Number. Drawings reach it through DrawingRow.JobRow.
            /// </summary>
            public string Number { get { return Get<string>("Number"); } }
        }

        public class DrawingDataTable : TypedDataTable<DrawingRow>
        {
            public DrawingDataTable()
                : base("Drawing")
            {
                AddIdColumn();
                AddColumn("JobId", typeof(Guid));
                AddColumn("Number", typeof(string));
                AddColumn("AlternativeNumber", typeof(string));
                AddColumn("CurrentRevisionCode", typeof(string));
                AddColumn("Title1", typeof(string));
                AddColumn("Title2", typeof(string));
                // Title1Comma2 and Title1NewLine2 are stored as columns of their own. Nothing in
                // this class derives them from Title1 and Title2.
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

            public Guid Id { get { return Get<Guid>("Id"); } }

            public string Number { get { return Get<string>("Number"); } }

            public string CurrentRevisionCode { get { return Get<string>("CurrentRevisionCode"); } }

            /// <summary>
            /// Returns the Job row whose Id equals this row's JobId.
            /// </summary>
            public JobRow JobRow
            {
                get { return (JobRow)GetParentRow("Job_Drawing"); }
            }

            public MaterialScheduleRow[] GetMaterialScheduleRows()
            {
                // Returns this drawing's material schedules through the Drawing_MaterialSchedule
                // relation. The array cast holds only if the returned array is actually a
                // MaterialScheduleRow[].
                return (MaterialScheduleRow[])GetChildRows("Drawing_MaterialSchedule");
            }
        }

        public class MaterialScheduleDataTable : TypedDataTable<MaterialScheduleRow>
        {
            public MaterialScheduleDataTable()
                : base("MaterialSchedule")
            {
                AddIdColumn();
                // DrawingId is the child key of Drawing_MaterialSchedule, so it must match an Id
                // already in the Drawing table.
                AddColumn("DrawingId", typeof(Guid));
            }

            protected override MaterialScheduleRow NewTypedRow(DataRowBuilder builder)
            {
                return new MaterialScheduleRow(builder);
            }
        }

        public class MaterialScheduleRow : TypedDataRow
        {
            internal MaterialScheduleRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public DrawingRow DrawingRow
            {
                // Returns the drawing that owns this schedule.
                get { return (DrawingRow)GetParentRow("Drawing_MaterialSchedule"); }
            }

            public MaterialScheduleItemRow[] GetMaterialScheduleItemRows()
            {
                // Returns this schedule's items through MaterialSchedule_MaterialScheduleItem.
                // They come back in the order they sit in the table; no sort on Line is applied
                // here.
                return (MaterialScheduleItemRow[])GetChildRows("MaterialSchedule_MaterialScheduleItem");
            }
        }

        public class MaterialScheduleItemDataTable : TypedDataTable<MaterialScheduleItemRow>
        {
            public MaterialScheduleItemDataTable()
                : base("MaterialScheduleItem")
            {
                // Item rows have no Id column, so no relation can point at them. They are tied to
                // their schedule only by MaterialScheduleId.
                AddColumn("MaterialScheduleId", typeof(Guid));
                // Line is stored as data; the table puts no ordering or uniqueness rule on it.
                AddColumn("Line", typeof(int));
                AddColumn("MemberMark", typeof(string));
                AddColumn("ItemTag", typeof(string));
                AddColumn("Quantity", typeof(int));
                AddColumn("Description", typeof(string));
                AddColumn("Length", typeof(double));
                AddColumn("Grade", typeof(string));
                AddColumn("Treatment", typeof(string));
                AddColumn("MemberType", typeof(string));
                // Each measure has an Item column and an overall column, for gross and actual
                // mass, area and face area. Only the gross ones have properties on the row.
                AddColumn("GrossItemMass", typeof(double));
                AddColumn("GrossMass", typeof(double));
                AddColumn("ActualItemMass", typeof(double));
                AddColumn("ActualMass", typeof(double));
                AddColumn("GrossItemArea", typeof(double));
                AddColumn("GrossArea", typeof(double));
                AddColumn("ActualItemArea", typeof(double));
                AddColumn("ActualArea", typeof(double));
                AddColumn("GrossItemFaceArea", typeof(double));
                AddColumn("GrossFaceArea", typeof(double));
                AddColumn("ActualItemFaceArea", typeof(double));
                AddColumn("ActualFaceArea", typeof(double));
                // HoleDiameter, DetailSheet, the UserDefined columns, NcFile, DxfFile and Source
                // have no row property and can only be read by column name.
                AddColumn("HoleDiameter", typeof(string));
                AddColumn("DetailSheet", typeof(string));
                AddColumn("Remark", typeof(string));
                AddColumn("UserDefined1", typeof(string));
                AddColumn("UserDefined2", typeof(string));
                AddColumn("UserDefined3", typeof(string));
                AddColumn("UserDefined4", typeof(string));
                AddColumn("TypeCode", typeof(string));
                AddColumn("NcFile", typeof(string));
                AddColumn("DxfFile", typeof(string));
                // SourceType is kept as a plain int, and the row returns it unconverted.
                AddColumn("SourceType", typeof(int));
                AddColumn("Source", typeof(string));
            }

            protected override MaterialScheduleItemRow NewTypedRow(DataRowBuilder builder)
            {
                return new MaterialScheduleItemRow(builder);
            }
        }

        public class MaterialScheduleItemRow : TypedDataRow
        {
            internal MaterialScheduleItemRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public MaterialScheduleRow MaterialScheduleRow
            {
                // Returns the schedule this item belongs to.
                get { return (MaterialScheduleRow)GetParentRow("MaterialSchedule_MaterialScheduleItem"); }
            }

            public string MemberMark { get { return Get<string>("MemberMark"); } }

            public string ItemTag { get { return Get<string>("ItemTag"); } }

            /// <summary>
            /// Quantity and the mass and area values are read as value types through Get.
            /// </summary>
            public int Quantity { get { return Get<int>("Quantity"); } }

            public string Description { get { return Get<string>("Description"); } }

            public double Length { get { return Get<double>("Length"); } }

            public string Grade { get { return Get<string>("Grade"); } }

            public string Treatment { get { return Get<string>("Treatment"); } }

            public double GrossItemMass { get { return Get<double>("GrossItemMass"); } }

            public double GrossMass { get { return Get<double>("GrossMass"); } }

            public double GrossItemArea { get { return Get<double>("GrossItemArea"); } }

            public double GrossArea { get { return Get<double>("GrossArea"); } }

            public double GrossItemFaceArea { get { return Get<double>("GrossItemFaceArea"); } }

            public double GrossFaceArea { get { return Get<double>("GrossFaceArea"); } }

            public string Remark { get { return Get<string>("Remark"); } }

            public string TypeCode { get { return Get<string>("TypeCode"); } }

            public int SourceType { get { return Get<int>("SourceType"); } }
        }
    }
}
