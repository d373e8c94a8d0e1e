using System.IO;
using Xunit;

namespace RalnoVel.TelriRex.Reports.Tests
{
    /// <summary>
    /// The pay sheet options editor saves its rates to a CSV file and loads them back.
    /// </summary>
    public class MaterialListPaySheetOptionTests
    {
        [Fact]
        public void SavedOptionsLoadBackFromTheCsvFile()
        {
            var fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            try
            {
                var option = MaterialListPaySheetOption.NewMaterialListPaySheetOption();
                option.FileName = fileName;
                var beam = option.Items.AddNew();
                beam.Number = "P1";
                beam.Description = "Beams, light";
                beam.Keyword = "UB, UC";
                beam.Unit = PaySheetUnitEnum.Tonne;
                beam.HasKilogramsPerMetreRange = true;
                beam.MinKilogramsPerMetre = 10;
                beam.MaxKilogramsPerMetre = 40;
                beam.DraftingCost = 12.5;
                beam.FabricationCost = 1500;
                var plate = option.Items.AddNew();
                plate.Number = "P2";
                plate.Description = "Plates";
                plate.Unit = PaySheetUnitEnum.FaceSquareMetre;
                option = option.Save();

                var loaded = MaterialListPaySheetOption.GetMaterialListPaySheetOption(fileName);

                Assert.Equal(2, loaded.Items.Count);
                var loadedBeam = loaded.Items[0];
                Assert.Equal("Beams, light", loadedBeam.Description);
                Assert.Equal("UB, UC", loadedBeam.Keyword);
                Assert.Equal(PaySheetUnitEnum.Tonne, loadedBeam.Unit);
                Assert.True(loadedBeam.HasKilogramsPerMetreRange);
                Assert.Equal(10, loadedBeam.MinKilogramsPerMetre);
                Assert.Equal(40, loadedBeam.MaxKilogramsPerMetre);
                Assert.Equal(12.5, loadedBeam.DraftingCost);
                Assert.Equal(1500, loadedBeam.FabricationCost);
                Assert.Same(loadedBeam, loaded.Items.GetKeywordAndKilogramsPerMetreMatch("200UC46.2", 46.2 - 10));
                var loadedPlate = loaded.Items[1];
                Assert.Equal(PaySheetUnitEnum.FaceSquareMetre, loadedPlate.Unit);
                Assert.False(loadedPlate.HasKilogramsPerMetreRange);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        [Fact]
        public void KeywordWithTrailingCommaMatchesOnlyItsWord()
        {
            var option = MaterialListPaySheetOption.NewMaterialListPaySheetOption();
            var beam = option.Items.AddNew();
            beam.Description = "Beams";
            beam.Keyword = "UB, UC,";

            Assert.True(beam.IsKeywordAndKilogramsPerMetreMatch("200UC46.2", 46.2));
            Assert.False(beam.IsKeywordAndKilogramsPerMetreMatch("PL10", null));
        }
    }
}
