/*
 * Holds one member with its generation, attribute and description; only the member name is
 * exposed, through Member.
 */
using System.Windows.Forms;

namespace HFMJournalGUI
{
    struct EnumMember
    {
        int _gen;
        string _mbr;
        int _att;
        string _mbrDesc;

        public string Member { get => _mbr; set => _mbr = value; }

        public EnumMember(int generation, string member, int attribute, string memberDescription)
        {
            _gen = generation;
            _mbr = member;
            _att = attribute;
            _mbrDesc = memberDescription;
        }
    }
}
