/*
 * Pairs a form's localized name with its localized path.
 */
using System.Web;

namespace PritaLor
{
    public class LocalizedFormInfo
    {
        public string localizedFormName { get; set; }
        public string localizedFormPath { get; set; }
    }
}
