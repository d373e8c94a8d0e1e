/*
 * A read-only summary of a material schedule, holding an id, a layout path and a version, for list
 * display. It is filled by Child_Fetch from a plain serializable DTO when a parent fetches it as a
 * child.
 */
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using Dravidor.Business;
using Dravidor.Business.Csla;

namespace RalnoVel.TelriRex.Business
{ 
    #region Dto

    /// <summary>
    /// Plain serializable carrier for the three values Child_Fetch copies.
    /// </summary>
    [Serializable()]
    public class MaterialScheduleInfoDto 
    {
        public Guid Id { get; set; }

        public string LayoutPath { get; set; }

        public int Version { get; set; }
    }

    #endregion

    [Serializable()]
    public class MaterialScheduleInfo : ReadOnlyBaseHasId<MaterialScheduleInfo>
    {
        #region Properties

        /// <summary>
        /// The registered property info is kept alongside the plain auto-property that holds the
        /// value.
        /// </summary>
        public static readonly PropertyInfo<string> LayoutPathProperty = RP<string>(p => p.LayoutPath, StringsCtb.LayoutPath);
        public string LayoutPath
        {
            get;
            private set;
        }


        public int Version
        {
            get;
            private set;
        }

        protected override string FriendlyNameSingular
        {
            get
            {
                return StringsCtb.MaterialList;
            }
        }

        protected override string FriendlyNamePlural
        {
            get
            {
                return StringsCtb.MaterialLists;
            }
        }

        public override string ToString()
        {
            // Returns null when the DTO had no layout path.
            return LayoutPath;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Called by the CSLA child data portal; copies the three DTO values into the object's
        /// properties.
        /// </summary>
        private void Child_Fetch(MaterialScheduleInfoDto dto)
        {
            this.Id = dto.Id;
            this.LayoutPath = dto.LayoutPath;
            this.Version = dto.Version;
        }

        #endregion

    }
}
