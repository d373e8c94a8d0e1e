namespace RalnoVel.TelriRex.DalEf
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Dravidor.Data.Ef;
    
    /// <summary> Class representing a record in table 'Plot Setting' with columns: Id, Name, Device, Paper Size, Style Sheet, Plot To File, Rotation, Scale Type, Last Changed Date, Last Changed User </summary>
    [System.Serializable]
    [Table("PlotSetting")]
    public class PlotSetting
    :
        IdLastChangedBase
    {


        #region Scalar Properties

        /// <summary>
        /// Name is capped at 50 characters; Device, PaperSize and StyleSheet allow 100.
        /// </summary>
        [NotNull]
        [StringLength(50)]
        public string Name { get; set; }

        [NotNull]
        [StringLength(100)]
        public string Device { get; set; }

        [NotNull]
        [StringLength(100)]
        public string PaperSize { get; set; }

        [NotNull]
        [StringLength(100)]
        public string StyleSheet { get; set; }

        public bool PlotToFile { get; set; }

        /// <summary>
        /// Byte-coded rotation; values beyond the known set are not rejected here.
        /// </summary>
        public byte Rotation { get; set; }

        /// <summary>
        /// Byte-coded scale type; its meanings are defined outside this entity.
        /// </summary>
        public byte ScaleType { get; set; }
        #endregion Scalar Properties

        #region Navigation Properties
        #endregion Navigation Properties
    }

}
