// Stand-in for the add-in core's connection manager and provider plumbing (the native core keeps
// the connections and talks to each provider's server). API for stand-in servers, the host and tests:
//
//   StandInServers.Register(provider, xmlRequestHandler)
//       a connection whose provider (SVConnectionClass.Provider), extension provider ID, URL or
//       server name (tried in that order) equals `provider` (case-insensitive) connects, and hands
//       every SendXMLRequest/SendXMLRequestEx to the handler (request XML in, response XML out).
//       A connection of an extension's data provider (ExtensionProviderID of a provider recorded by
//       AddExtension, no Provider) connects and executes through that ISVDataProvider instead.
//       SendHttpRequest* (connector, LaunchBrowserDialog*) go to the URL given, over HTTP.
//   StandInServers.Unregister(provider)
//   StandInCore.CreateConnection(server, application, cube, provider, url)
//       makes a connection the way the core's connection manager would, adds it to
//       StandInCore.Connections and makes it the active connection (GetActiveConnection).
//   StandInCore.OfficeApplication   the Office application the core hands out (default: the Excel
//       stand-in's ApplicationClass.Current).
//   StandInCore.AddExtension(extension)  records an extension's descriptor, data providers, ribbon
//       handler and UI controls (Extensions, DataProviders, RibbonHandlers, UIControls); the
//       extension's data providers then serve connections whose ExtensionProviderID names them.
//   StandInCore.ClickContextRibbonItem(id), ClickCellMenuItem(range, caption)   a click on a button an
//       extension adds to the core's ad hoc/form group (its ContextUI), on an item of the cell menu.
//   StandInCore.LoginUser/LoginPassword, TaskDialogChoice, MemberSelector   answers of the core's login,
//       task and member selection dialogs.
//   StandInCore.TraceLog / Messages / Panels / Diagnostics   what the core was asked to record or show.
//   StandInCore.ProviderServices   the services each provider offers (GetAvailableServicesEx).
//   Grids: Render(ref link), OpenJournalAdhoc and ImportReport (each view's req_* sent to the
//       connection its link/view names, see StandInCore.ConnectionFor) put a grid on the sheet and
//       write its cells from A1: a <slice rows cols><data><range start><vals>a|b|...</vals> list,
//       else leaf elements with row/col attributes, else <row> children; ISVGrid6.Serialize reads a
//       slice's values back from the sheet (so does grid.XML). A link's grid is its <grid> child.
//       Grids and tables are written as one block with the application's events off. Tables go to
//       sheet cells (Word/PowerPoint: 008's SVTable). Refresh re-asks an extension provider's grid.
//   StandInCore.Raise<TSink>(call)   raises an event to every sink advised for TSink
//       (e.g. Raise<_ISVConnOfficeEvents3>(s => s.BeforeRefreshOperation(true))).
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Collections.Generic;

    public static partial class StandInServers
    {
        private static readonly Dictionary<string, Func<string, string>> handlers =
            new Dictionary<string, Func<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static void Register(string provider, Func<string, string> xmlRequestHandler)
        {
            lock (handlers) handlers[provider] = xmlRequestHandler;
        }

        public static void Unregister(string provider)
        {
            lock (handlers) handlers.Remove(provider);
        }

        public static Func<string, string> Find(string provider)
        {
            Func<string, string> handler;
            lock (handlers)
                return provider != null && handlers.TryGetValue(provider, out handler) ? handler : null;
        }
    }
}
