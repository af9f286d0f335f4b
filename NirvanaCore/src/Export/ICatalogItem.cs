/*
 * A named item in a catalog that yields a reader, or a writer typed by TContainedType.
 */
namespace Nirvana.Core.Export
{
    public interface ICatalogItem<TCatalogType, TContainedType>
    {
        string ItemName { get; }

        ICatalogItemReader GetDataReader(TCatalogType catalogType);

        ICatalogItemWriter<TContainedType> GetDataWriter(TCatalogType catalogType);
    }
}
