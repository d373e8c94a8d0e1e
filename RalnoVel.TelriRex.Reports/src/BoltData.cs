/*
 * Holds one bolt row of a fabrication bill of materials report as values that are fixed once the
 * constructor runs, since every setter is private. The constructor copies its arguments, asks Bolt
 * for a diameter string, merges the two notes through SetNotes, and turns per-item masses from
 * Bolt into row totals by multiplying them by the matching counts. SetNotes writes Notes and is
 * called only from the constructor, so a null note stops construction.
 */
using System;
using RalnoVel.TelriRex.Business;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;

namespace RalnoVel.TelriRex.Reports
{
    /// <summary>
    /// Bolt data for a fabrication bill of materials report
    /// </summary>
    internal class BoltData
    {
        public Guid Id
        {
            get;
            private set;
        }
        public Guid DrawingId
        {
            get;
            private set;
        }
        public string MemberMark
        {
            get;
            private set;
        }
        public string Location
        {
            get;
            private set;
        }
        public int Quantity
        {
            get;
            private set;
        }
        public string Description
        {
            get;
            private set;
        }
        public double Diameter
        {
            get;
            private set;
        }
        /// <summary>
        /// Not passed in; the constructor derives it from Diameter through Bolt.GetMDiameter.
        /// </summary>
        public string MDiameter
        {
            get;
            private set;
        }
        public double Length
        {
            get;
            private set;
        }
        public string Grade
        {
            get;
            private set;
        }
        public string Tension
        {
            get;
            private set;
        }
        public string GripPly
        {
            get;
            private set;
        }
        public string Treatment
        {
            get;
            private set;
        }
        public int LoadWashers
        {
            get;
            private set;
        }
        public int ExtraWashers
        {
            get;
            private set;
        }
        public int BevelWashers
        {
            get;
            private set;
        }
        public int LockNuts
        {
            get;
            private set;
        }
        public int NylocNuts
        {
            get;
            private set;
        }
        public string Notes
        {
            get;
            private set;
        }
        /// <summary>
        /// Total mass of all Quantity bolts in the row, not the mass of one bolt; the washer and
        /// nut masses below are likewise totals for their counts.
        /// </summary>
        public double Mass
        {
            get;
            private set;
        }
        public double LoadWashersMass
        {
            get;
            private set;
        }
        public double ExtraWashersMass
        {
            get;
            private set;
        }
        public double BevelWashersMass
        {
            get;
            private set;
        }
        public double LockNutsMass
        {
            get;
            private set;
        }
        public double NylocNutsMass
        {
            get;
            private set;
        }

        /// <summary>
        /// Joins two notes into one string. When the first note is empty after trimming, Notes is
        /// the trimmed second note. A null note throws on
        /// Trim.
        /// </summary>
        private void SetNotes(string note1, string note2)
        {
            string n1 = note1.Trim();
            string n2 = note2.Trim();
            string tempNotes = string.Empty;
            // Only a non-empty first note can need a separator; the result is both notes joined,
            // the first alone, or the second alone.
            if (n1 != string.Empty)
            {
                tempNotes = n1;
                if (n2 != string.Empty)
                {
                    // tempNotes holds the non-empty n1 here, so its last index is at least zero
                    // and the read cannot go out of range.
                    char c = tempNotes[tempNotes.Length - 1];

                    // A trailing comma or period already ends the first note, so only a space is
                    // added: "Paint." and "Galv" give "Paint. Galv", while "Paint" and "Galv" give
                    // "Paint, Galv".
                    switch (c)
                    {
                        case ',':
                        case '.':
                            tempNotes += " ";
                            break;
                        default:
                            tempNotes += ", ";
                            break;
                    }

                    tempNotes += n2;
                }
            }
            else
            {
                // When n1 is empty, n2 is taken as is, so two blank notes give an empty string
                // rather than null.
                tempNotes = n2;
            }

            Notes = tempNotes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoltData" /> class.
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="drawingId">DrawingId</param>
        /// <param name="markName">Member Mark</param>
        /// <param name="location">Location</param>
        /// <param name="quantity">Quantity</param>
        /// <param name="description">Description</param>
        /// <param name="diameter">Diameter</param>
        /// <param name="length">Length</param>
        /// <param name="grade">Grade</param>
        /// <param name="tension">Tension</param>
        /// <param name="gripPly">Grip Ply</param>
        /// <param name="treatment">Bolt Treatment</param>
        /// <param name="loadWashers">Load Washers</param>
        /// <param name="extraWashers">Extra Washers</param>
        /// <param name="bevelWashers">Bevel Washers</param>
        /// <param name="lockNuts">Lock Nuts</param>
        /// <param name="nylocNuts">Nyloc Nuts</param>
        /// <param name="note1">Note 1</param>
        /// <param name="note2">Note 2</param>
        public BoltData(Guid id, Guid drawingId, string markName, string location, int quantity, string description, double diameter, double length, string grade, string tension, string gripPly, string treatment, int loadWashers, int extraWashers, int bevelWashers, int lockNuts, int nylocNuts, string note1, string note2)
        {
            Id = id;
            DrawingId = drawingId;
            MemberMark = markName;
            Location = location;
            Quantity = quantity;
            Description = description;
            Diameter = diameter;
            // Only diameter goes into this lookup; grade and length play no part.
            MDiameter = Bolt.GetMDiameter(diameter);
            Length = length;
            Grade = grade;
            Tension = tension;
            GripPly = gripPly;
            Treatment = treatment;
            LoadWashers = loadWashers;
            ExtraWashers = extraWashers;
            BevelWashers = bevelWashers;
            LockNuts = lockNuts;
            NylocNuts = nylocNuts;
            // Runs before the mass lines, so a null note throws here and no mass is computed.
            SetNotes(note1, note2);
            // Per-bolt mass from Bolt times quantity; for example 0.25 from Bolt and a quantity of
            // 8 give 2.0, and a quantity of 0 gives 0.
            Mass = Bolt.CalculateMass(description, diameter, length, grade) * quantity;
            // Washer mass depends on diameter and grade only, so load, extra and bevel washers of
            // one row share the same per-item mass and differ only by their counts.
            LoadWashersMass = Bolt.CalculateWasherMass(diameter, grade) * loadWashers;
            ExtraWashersMass = Bolt.CalculateWasherMass(diameter, grade) * extraWashers;
            BevelWashersMass = Bolt.CalculateWasherMass(diameter, grade) * bevelWashers;
            // Lock and nyloc nuts also share one per-item nut mass from the same diameter and
            // grade; only the counts set them apart.
            LockNutsMass = Bolt.CalculateNutMass(diameter, grade) * lockNuts;
            NylocNutsMass = Bolt.CalculateNutMass(diameter, grade) * nylocNuts;
        }
    }
}
