// Stand-in for the Silverlight runtime: the grid's grouped view of its items.
using System.Collections;

namespace System.Windows.Data;

public class PropertyGroupDescription(string propertyName)
{
    public string PropertyName => propertyName;
}

// Enumerates the source group by group, the groups in the order their first items come.
public class PagedCollectionView(IEnumerable source) : IEnumerable
{
    public List<PropertyGroupDescription> GroupDescriptions { get; } = new();

    internal string GroupOf(object item) => string.Join(", ", GroupDescriptions.Select(d => $"{d.PropertyName}: {item.GetType().GetProperty(d.PropertyName).GetValue(item)}"));

    public IEnumerator GetEnumerator() => source.Cast<object>().GroupBy(GroupOf).SelectMany(g => g).GetEnumerator();
}
