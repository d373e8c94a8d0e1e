using Dravidor.Business;

namespace Dravidor.OpenXml
{
    /// <summary>
    /// Paper sizes in twips (twentieths of a point), the unit of a Word page size; portrait, so the
    /// width is the short side.
    /// </summary>
    public static class PaperSizeEnumExtensions
    {
        public static uint GetWidthTwips(this PaperSizeEnum paperSize)
        {
            return paperSize == PaperSizeEnum.A3 ? 16838u : 11906u;
        }

        public static uint GetHeightTwips(this PaperSizeEnum paperSize)
        {
            return paperSize == PaperSizeEnum.A3 ? 23811u : 16838u;
        }
    }
}
