/*
 * Redeclares Category with new so it gains a setter over IHasCategory.
 */
namespace Dravidor.Business {
    public interface IHasCategoryEdit : IHasCategory {
        new string Category { get; set; }
    }
}
