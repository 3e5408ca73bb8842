using System;
using System.Globalization;
using System.Threading;

namespace PELMELIO
{
    /// <summary>
    /// Switches the thread's culture for the lifetime of a using block and restores it on Dispose.
    /// </summary>
    internal sealed class SetCultureHelper : IDisposable
    {
        private readonly CultureInfo _old;

        public SetCultureHelper(string culture)
        {
            _old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _old;
        }
    }
}
