/*
 * Defines an abstract storage layer: a storage exposes several providers, and each provider moves
 * an Item between a local path and a remote store and also lists and deletes items.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Oracle.SmartView.Worksheet;
using System.Web;

namespace Oracle.SmartView.Storage
{
    [Guid("ED5665D0-8E3F-4A2D-8DF5-D908BAC07B61")]
    public interface IStorage
    {
        IStorageProvider[] Providers { get; }
    }

    [Guid("F523E3C8-4EA5-4ECF-B2C8-5E9C2F763B10")]
    public interface IStorageProvider
    {
        bool Available { get; }
        /// <summary>
        /// Both the item and fCreatedNew are passed by reference, so the provider can update the
        /// item and report whether a new entry was made.
        /// </summary>
        bool Upload(ref Item item, string fullLocalPath, ref bool fCreatedNew);
        bool Download(Item item, string fullLocalPath);
        bool Delete(Item item);
        Item[] QueryItems(string search);
        string GetFullName(Item item);
    }

    /// <summary>
    /// Google, with value 0, is the only member.
    /// </summary>
    public enum Type
    {
        Google = 0,
    }
}
