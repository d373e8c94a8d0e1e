/*
 * Predicate over an item and a filter value, returning a bool.
 */
namespace Dravidor.Business
{
    public delegate bool FilterMethod(object item, object filter);
}
