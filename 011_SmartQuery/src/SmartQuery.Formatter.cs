/*
 * Provides one shared char array holding only the pipe character, created lazily on first access.
 */
namespace SmartQuery
{
    public class Formatter
    {
        private static char[] _pipes;
        public static char[] Pipes
        {
            get
            {
                if (_pipes == null)
                    _pipes = new char[] { '|' };
                return _pipes;
            }
        }
    }
}
