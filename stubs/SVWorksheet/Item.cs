// Stand-in for the core's worksheet library namespace (Oracle.SmartView.Worksheet) that 002's
// storage-provider interface (002/src/Oracle/SmartView/Storage/IStorage.cs) names: the item type
// only, with no members, as nothing calls into it.
namespace Oracle.SmartView.Worksheet
{
    public class Item
    {
    }
}
