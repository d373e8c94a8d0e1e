namespace RalnoVel.TelriRex.Business
{
    // This enum defines those properties that are not DataMapProperty objects. They exist as properties
    // of Project, BorderDrawing and ModelDrawing. They do not include custom properties and Category,
    // which are handled elsewhere.
    public enum ProjectManagementPropertyEnum
    {
        None,

        ProjectNumber = 1,

        /// <summary>
        /// CategoryLevel1 to 9 take 11 to 19, and the MaxLevel entries run on to 23, just below the
        /// 31 where sequence numbers start.
        /// </summary>
        CategoryLevel1 = 11,
        CategoryLevel2,
        CategoryLevel3,
        CategoryLevel4,
        CategoryLevel5,
        CategoryLevel6,
        CategoryLevel7,
        CategoryLevel8,
        CategoryLevel9,
        CategoryMaxLevel,
        CategoryMaxLevelMinus1,
        CategoryMaxLevelMinus2,
        CategoryMaxLevelMinus3,

        /// <summary>
        /// SequenceNumber1 to 9 take 31 to 39.
        /// </summary>
        SequenceNumber1 = 31,
        SequenceNumber2,
        SequenceNumber3,
        SequenceNumber4,
        SequenceNumber5,
        SequenceNumber6,
        SequenceNumber7,
        SequenceNumber8,
        SequenceNumber9,
    }
}
