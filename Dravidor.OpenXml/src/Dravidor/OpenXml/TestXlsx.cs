/*
 * Passes the given path to the base creator and runs its Create method.
 */
namespace Dravidor.OpenXml
{
    public class TestXlsx : XlsxCreatorBase
    {
        public TestXlsx(string path) : base(path) { }
        public override void Create()
        {
            var valid = this.IsDocumentValid;
            base.Create();
        }
    }
}
