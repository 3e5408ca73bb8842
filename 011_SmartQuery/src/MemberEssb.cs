namespace SmartQuery
{
    /// <summary>
    /// A member as the server returns it: name, unique name, alias and generation.
    /// </summary>
    public class MemberEssb
    {
        public string Name;
        public string UniqueName;
        public string Alias;
        public string Generation;

        public MemberEssb()
        {
        }

        public MemberEssb(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The alias when there is one, else the name.
        /// </summary>
        public string CaptionSimple
        {
            get { return string.IsNullOrEmpty(Alias) ? Name : Alias; }
        }

        /// <summary>
        /// Text of the member's grid cell: the unique name when the server sent one, else the caption,
        /// indented two spaces per generation below the first.
        /// </summary>
        public string CaptionInGrid
        {
            get
            {
                string caption = string.IsNullOrEmpty(UniqueName) ? CaptionSimple : UniqueName;
                int generation;
                if (int.TryParse(Generation, out generation) && generation > 1)
                    caption = new string(' ', (generation - 1) * 2) + caption;
                return caption;
            }
        }

        public static bool operator ==(MemberEssb a, MemberEssb b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return a.Name == b.Name;
        }

        public static bool operator !=(MemberEssb a, MemberEssb b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as MemberEssb);
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }

        public override string ToString()
        {
            return CaptionSimple;
        }
    }
}
