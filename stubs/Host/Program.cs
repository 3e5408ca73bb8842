// Stand-in host: the start of the extensions. It does what the spreadsheet and the add-in core do to load them, and no
// more: it creates the stand-in Excel application and the stand-in core (stubs/Office, stubs/SVRC) with the stand-in
// servers, registers the extensions the way the core's extension list keeps them, starts them through 002's own
// extension activator (SVExtActivator), carries out the commands on its command line the way the core dispatches
// them, and prints what the workbook then holds.
//
//   Host.exe [--ext FILE[:TYPE]]... [--login USER PASSWORD] [--press NAME]... [--fill NAME=VALUE]... [COMMAND ARGS]...
//   commands: connect PROVIDER SERVER APP CUBE [URL] | click CONTROL_ID | open MENU_ID | hook ACTION_ID | submit DATA
//             | request PROVIDER_ID XML | vba PROGID METHOD [ARG]... | browse | action NODE_ID ACTION_ID | select [A1] | clip TEXT
//             | pane CONTROL_ID | cell A1 VALUE | menu A1 CAPTION
//             | event activate [SHEET] | event refresh | event dblclick [A1] | wait SECONDS
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
using Microsoft.Win32;
using Oracle.SmartView.Interop.SVRC;
using Excel = Microsoft.Office.Interop.Excel;

namespace Host
{
    public static class Program
    {
        private const string ExtensionsKey = ExtensionConfig.REG_KEY_STRING;
        private static readonly List<string> press = new List<string>();
        private static readonly Dictionary<string, ISVRibbonHandler> openedItems = new Dictionary<string, ISVRibbonHandler>();
        private static readonly List<KeyValuePair<string, string>> fill = new List<KeyValuePair<string, string>>();

        [STAThread]
        public static int Main(string[] args)
        {
            var extensions = new List<string>();
            var commands = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--ext") extensions.Add(args[++i]);
                else if (args[i] == "--press") press.Add(args[++i]);
                else if (args[i] == "--login")
                {
                    StandInCore.LoginUser = args[++i];
                    StandInCore.LoginPassword = args[++i];
                }
                else if (args[i] == "--fill")
                {
                    string[] kv = args[++i].Split(new[] { '=' }, 2);
                    fill.Add(new KeyValuePair<string, string>(kv[0], kv.Length > 1 ? kv[1] : ""));
                }
                else commands.Add(args[i]);
            }

            Excel.Application excel = Excel.ApplicationClass.Current;
            SVConnOffice core = new SVConnOfficeClass();
            Servers.Start();

            Registry.CurrentUser.DeleteSubKeyTree(ExtensionsKey, false);
            int failures = 0;
            foreach (string ext in extensions)
            {
                // A file that is missing or does not load is left out, as the core's activator drops such an entry.
                try { Register(ext); }
                catch (Exception e)
                {
                    failures++;
                    Console.WriteLine("! --ext " + ext + ": " + (e.InnerException ?? e).Message);
                }
            }
            var activator = new SVExtActivator();
            string[] ids = activator.FindExtensions() ?? new string[0];
            activator.StartExtensions(core, new Connection[0]);
            foreach (SVExtensionInfo info in activator.GetExtensions(false).Values.Where(e => e.obj != null))
                StandInCore.AddExtension((ISVConnExtension)info.obj);
            Console.WriteLine("extensions: " + string.Join(", ", ids));

            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) => AnswerDialogs();
            timer.Start();
            for (int i = 0; i < commands.Count;)
            {
                string command = commands[i++];
                var operands = new List<string>();
                while (i < commands.Count && (!IsCommand(commands[i]) || command == "vba" && operands.Count >= 2 && VbaNeeds(operands[0], operands[1], operands.Count - 2)))
                    operands.Add(commands[i++]);
                try
                {
                    Console.WriteLine("> " + command + " " + string.Join(" ", operands));
                    Run(activator, core, command, operands.ToArray());
                }
                catch (Exception e)
                {
                    failures++;
                    Console.WriteLine("! " + command + ": " + (e.InnerException ?? e).Message);
                }
            }
            timer.Stop();
            Print(excel);
            activator.ShutDownExtensions();
            return failures == 0 ? 0 : 1;
        }

        private static readonly string[] Commands =
            { "connect", "click", "open", "hook", "submit", "request", "vba", "browse", "action", "select", "clip", "pane", "cell", "menu", "event", "wait" };

        private static bool IsCommand(string word)
        {
            return Commands.Contains(word);
        }

        // The automation class a vba command names (its type name or ProgId), the overload of its method that the operands
        // given so far fit (the shortest that takes them all), and whether a command word is that overload's next operand:
        // only where the parameter must be given by value (ref, out and optional ones may be left out).
        private static Type VbaType(string progId)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => SafeTypes(x)).First(t =>
                t.FullName == progId || t.GetCustomAttributes(typeof(System.Runtime.InteropServices.ProgIdAttribute), false)
                    .Cast<System.Runtime.InteropServices.ProgIdAttribute>().Any(p => p.Value == progId));
        }

        private static MethodInfo VbaMethod(Type type, string method, int given)
        {
            return type.GetMethods().Where(m => m.Name == method && m.GetParameters().Length >= given)
                .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
        }

        private static bool VbaNeeds(string progId, string method, int given)
        {
            ParameterInfo[] parameters = VbaMethod(VbaType(progId), method, given)?.GetParameters() ?? new ParameterInfo[0];
            return given < parameters.Length && !parameters[given].ParameterType.IsByRef && !parameters[given].IsOptional;
        }

        // The extension list the core reads: HKCU\<ExtensionConfig.REG_KEY_STRING>\<id> with Path, Type, Enabled,
        // made anew each run from the --ext arguments.
        // An extension that installs itself (ISVConnExtension7.Install) is asked to, as the package installer does.
        private static void Register(string ext)
        {
            string[] parts = ext.Split(new[] { ':' }, 2);
            string path = Path.GetFullPath(File.Exists(parts[0]) ? parts[0] :
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, parts[0]));
            Assembly assembly = Assembly.LoadFrom(path);
            Type type = parts.Length > 1 ? assembly.GetType(parts[1], true) : assembly.GetTypes().First(t =>
                t.IsPublic && t.IsClass && !t.IsAbstract && typeof(ISVConnExtension).IsAssignableFrom(t));
            var extension = (ISVConnExtension)Activator.CreateInstance(type);
            string id = extension.descriptor.GUID;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ExtensionsKey + "\\" + id))
            {
                key.SetValue("Path", path);
                key.SetValue("Type", type.FullName);
                key.SetValue("Enabled", 1, RegistryValueKind.DWord);
            }
            var installable = extension as ISVConnExtension7;
            if (installable != null)
                Console.WriteLine("install " + type.FullName + ": " + installable.Install(Path.GetDirectoryName(path)));
        }

        private static void Run(SVExtActivator activator, SVConnOffice core, string command, string[] a)
        {
            switch (command)
            {
                case "connect":
                    // An extension's data provider is named by its id; its connection context is the URL.
                    bool extensionProvider = StandInCore.DataProviders.ContainsKey(a[0]);
                    string url = a.Length > 4 ? a[4] : Servers.UrlFor(a[0]) ?? Servers.UrlFor(a[1]) ?? "";
                    SVConnection connection = StandInCore.CreateConnection(a[1], a[2], a[3], extensionProvider ? "" : a[0], url);
                    if (extensionProvider)
                    {
                        ((ISVConnection2)connection).ExtensionProviderID = a[0];
                        ((ISVConnection2)connection).ExtensionProviderConnContext = url;
                    }
                    Console.WriteLine("connected: " + ((ISVConnection2)connection).Connect());
                    var opened = new Connection { Server = a[1], application = a[2], Cube = a[3], URL = ((ISVConnection2)connection).URL };
                    foreach (ISVConnExtension extension in StandInCore.Extensions)
                        extension.OnDataSourceConnection(opened, true);
                    break;
                case "click":
                    string id = a[0];
                    ISVRibbonHandler handler = activator.GetRibbonHandler(ref id);
                    if (handler == null) openedItems.TryGetValue(id, out handler);
                    if (handler != null) handler.OnClick(id, true);
                    else if (!StandInCore.ClickContextRibbonItem(a[0])) throw new ArgumentException("no ribbon control " + a[0]);
                    break;
                case "open":
                    // A dynamic menu opened: the core asks the handler for its items, which a click may then name.
                    string menu = a[0];
                    RibbonMenuItem[] items;
                    var menuHandler = (ISVRibbonHandler2)activator.GetRibbonHandler(ref menu);
                    menuHandler.GetSubContent(menu, out items);
                    foreach (RibbonMenuItem item in items ?? new RibbonMenuItem[0])
                    {
                        openedItems[item.ID] = menuHandler;
                        Console.WriteLine("  " + item.ID + " " + item.Label);
                    }
                    break;
                case "hook":
                    SVConnection active = StandInCore.ActiveConnection;
                    foreach (ISVConnExtension extension in StandInCore.Extensions)
                        if ((extension.GetConnectionActionHooks(active) ?? new ActionHookDescriptor[0]).Any(h => h.sActionID == a[0]))
                            extension.OnConnectionActionHook(active, a[0]);
                    break;
                case "submit":
                    foreach (ISVConnExtension extension in StandInCore.Extensions)
                        Console.WriteLine(extension.SubmitData(a[0]));
                    break;
                case "request":
                    ISVDataProvider provider = StandInCore.DataProviders[a[0]];
                    string session, response;
                    provider.Connect(provider.CreateNewConnectionContext(), out session);
                    provider.ExecuteRequest(session, a[1], out response);
                    Console.WriteLine(response);
                    break;
                case "vba":
                    Type type = VbaType(a[0]);
                    // Arguments as VBA passes them: strings, or comma-separated lists for array parameters; out parameters
                    // are left empty and printed after the call.
                    MethodInfo method = VbaMethod(type, a[1], a.Length - 2) ?? throw new MissingMethodException(type.FullName, a[1]);
                    ParameterInfo[] parameters = method.GetParameters();
                    object[] values = parameters.Select((p, n) => n + 2 >= a.Length ? null : Argument(p.ParameterType, a[n + 2])).ToArray();
                    Console.WriteLine("= " + Describe(method.Invoke(Activator.CreateInstance(type), values)));
                    for (int n = 0; n < parameters.Length; n++)
                        if (parameters[n].ParameterType.IsByRef) Console.WriteLine("  " + parameters[n].Name + " = " + Describe(values[n]));
                    break;
                case "browse":
                    Browse(Subtree(), "", "");
                    break;
                case "action":
                    Subtree().OnAction(a[0], a[1]);
                    break;
                case "select":
                    // The cells given, else a click on the last view the core placed, as the user selects it.
                    if (a.Length > 0) ((Excel._Worksheet)Excel.ApplicationClass.Current.ActiveSheet).get_Range(a[0]).Select();
                    else ((SVObjectBase)StandInCore.Objects.Last()).Select(false);
                    break;
                case "clip":
                    Clipboard.SetText(a[0]);
                    break;
                case "pane":
                    Console.WriteLine("shown: " + activator.ShowUserControl(true, a[0]));
                    break;
                case "cell":
                    ((Excel._Worksheet)Excel.ApplicationClass.Current.ActiveSheet).get_Range(a[0]).Value2 = a[1];
                    break;
                case "menu":
                    // A right-click on the cells, then a click on the cell menu's item with that caption.
                    StandInCore.ClickCellMenuItem(((Excel._Worksheet)Excel.ApplicationClass.Current.ActiveSheet).get_Range(a[0]), a[1]);
                    break;
                case "event":
                    var sheet = (Excel._Worksheet)Excel.ApplicationClass.Current.ActiveSheet;
                    if (a[0] == "activate") (a.Length > 1 ? (Excel._Worksheet)Excel.ApplicationClass.Current.ActiveWorkbook.Worksheets[a[1]] : sheet).Activate();
                    else if (a[0] == "refresh") ((ISVConnOffice2)core).Refresh(false);
                    else if (a[0] == "dblclick") ((Excel.ApplicationClass)Excel.ApplicationClass.Current).DoubleClick(sheet.get_Range(a.Length > 1 ? a[1] : "A1"));
                    break;
                case "wait":
                    DateTime until = DateTime.Now.AddSeconds(double.Parse(a[0], System.Globalization.CultureInfo.InvariantCulture));
                    while (DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(50); }
                    break;
            }
        }

        // The catalog the core's panel shows for the active connection: its extension data provider's subtree, else the
        // subtree of the extension that serves the connection.
        private static ISVConnectionSubtree Subtree()
        {
            var connection = (ISVConnection2)StandInCore.ActiveConnection;
            ISVDataProvider provider;
            if (StandInCore.DataProviders.TryGetValue(connection.ExtensionProviderID, out provider))
                return provider.GetConnectionSubtree(connection.ExtensionProviderConnContext);
            return StandInCore.Extensions.Select(e => e.GetConnectionSubtree(StandInCore.ActiveConnection)).First(t => t != null);
        }

        private static void Browse(ISVConnectionSubtree tree, string node, string indent)
        {
            bool sort;
            foreach (string child in tree.GetNodeChildren(node, out sort) ?? new string[0])
            {
                Console.WriteLine(indent + tree.GetNodeName(child) + "  [" + child + "] " + string.Join(" ",
                    (tree.GetActions(child) ?? new ActionHookDescriptor[0]).Select(h => h.sActionID)));
                if (!tree.IsLeafNode(child)) Browse(tree, child, indent + "  ");
            }
        }

        private static object Argument(Type type, string text)
        {
            type = type.IsByRef ? type.GetElementType() : type;
            if (type == typeof(string[])) return text.Split(',');
            if (type.IsEnum) return Enum.Parse(type, text, true);
            return type == typeof(string) || type == typeof(object) ? text
                : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        private static string Describe(object value)
        {
            var list = value as System.Collections.IEnumerable;
            if (value != null && value.GetType().IsValueType && !value.GetType().IsPrimitive && !value.GetType().IsEnum)
                return "{" + string.Join(" ", value.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(value))) + "}";
            return value == null ? "null" : value is string || list == null ? value.ToString()
                : "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
        }

        // The dialog on top gets its fields filled and the next control of the --press list that it has pressed (each
        // dialog goes through the list in order, one press a tick), so a run ends by itself.
        private static readonly Dictionary<Form, int> pressed = new Dictionary<Form, int>();

        private static void AnswerDialogs()
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && (f.Modal || f.Owner != null || f.GetType().Name.Contains("MessageBox")));
            if (form == null) return;
            var controls = All(form).ToList();
            if (!pressed.ContainsKey(form))
            {
                pressed[form] = 0;
                Console.WriteLine("dialog: " + form.Text + " [" + string.Join(" | ", controls.OfType<ButtonBase>().Select(b => b.Text)) + "] "
                    + string.Join(" ", controls.OfType<Label>().Select(l => l.Text)) + MessageText(form));
                foreach (ListView list in controls.OfType<ListView>())
                    foreach (ListViewItem item in list.Items)
                        Console.WriteLine("  " + list.Name + ": " + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text)));
                foreach (DataGridView grid in controls.OfType<DataGridView>())
                    foreach (DataGridViewRow row in grid.Rows)
                        Console.WriteLine("  " + grid.Name + ": " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))));
            }
            foreach (Control c in controls)
            {
                var values = fill.Where(f => f.Key == c.Name).Select(f => f.Value).ToList();
                if (values.Count > 0) Fill(c, values);
            }
            for (int n = pressed[form]; n < press.Count; n++)
            {
                Action click = Pressable(form, controls, press[n]);
                if (click == null) continue;
                Console.WriteLine("press: " + press[n]);
                pressed[form] = n + 1;
                form.BeginInvoke(click);
                break;
            }
        }

        // A message box's text, which Mono's message box draws itself rather than in a label.
        private static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? "" : Convert.ToString(text.GetValue(form));
        }

        // A list, combo box, list view or tree view gets the items with those texts selected; another control the text.
        private static void Fill(Control c, List<string> values)
        {
            if (c is ListView)
                foreach (ListViewItem item in ((ListView)c).Items)
                    item.Selected = item.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => values.Contains(s.Text));
            else if (c is TreeView)
                ((TreeView)c).SelectedNode = Nodes(((TreeView)c).Nodes).FirstOrDefault(n => values.Contains(n.Text)) ?? ((TreeView)c).SelectedNode;
            else if (c is ListBox)
                foreach (string value in values.Where(v => ((ListBox)c).FindStringExact(v) >= 0))
                    ((ListBox)c).SetSelected(((ListBox)c).FindStringExact(value), true);
            else if (c is ComboBox && ((ComboBox)c).FindStringExact(values.Last()) >= 0)
                ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(values.Last());
            else if (c.Text != values.Last())
                c.Text = values.Last();
        }

        // A button, radio button, check box or tool strip item (drop-down items too, and the items of the form's shortcut
        // menus, as a right-click shows them) named so or showing that text, else a list view item or tree node showing it.
        private static Action Pressable(Form form, List<Control> controls, string name)
        {
            Func<string, string, bool> named = (text, id) => string.Equals((text ?? "").Replace("&", ""), name, StringComparison.OrdinalIgnoreCase) || id == name;
            ButtonBase button = controls.OfType<ButtonBase>().FirstOrDefault(b => b.Enabled && named(b.Text, b.Name));
            if (button is Button) return ((Button)button).PerformClick;
            if (button is RadioButton) return ((RadioButton)button).PerformClick;
            if (button is CheckBox) return () => ((CheckBox)button).Checked = !((CheckBox)button).Checked;
            ToolStripItem item = controls.OfType<ToolStrip>().Concat(ShortcutMenus(form)).SelectMany(t => Items(t.Items)).FirstOrDefault(i => i.Enabled && named(i.Text, i.Name));
            if (item != null) return item.PerformClick;
            // A list view item or tree node showing that text is double-clicked, as a user opens a folder or a node.
            ListViewItem row = controls.OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).FirstOrDefault(i => named(i.Text, i.Name));
            if (row != null) return () => { row.Selected = true; DoubleClick(row.ListView, row.Bounds); };
            TreeNode node = controls.OfType<TreeView>().SelectMany(t => Nodes(t.Nodes)).FirstOrDefault(n => named(n.Text, n.Name));
            if (node != null) return () => { node.EnsureVisible(); node.TreeView.SelectedNode = node; node.Toggle(); DoubleClick(node.TreeView, node.Bounds); };
            return null;
        }

        // The shortcut menus a form holds (a designed form keeps them in its fields).
        private static IEnumerable<ToolStrip> ShortcutMenus(Form form)
        {
            return form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(form)).OfType<ContextMenuStrip>().ToArray();
        }

        private static void DoubleClick(Control control, System.Drawing.Rectangle bounds)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 2, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0);
            foreach (string handler in new[] { "OnDoubleClick", "OnMouseDoubleClick" })
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem)
                    foreach (ToolStripItem child in Items(((ToolStripDropDownItem)item).DropDownItems)) yield return child;
            }
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes)) yield return child;
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c)) yield return child;
            }
        }

        private static void Print(Excel.Application excel)
        {
            foreach (Excel.Workbook book in excel.Workbooks)
            {
                Console.WriteLine("workbook " + book.Name);
                foreach (Excel._Worksheet sheet in book.Worksheets)
                {
                    Console.WriteLine("sheet " + sheet.Name);
                    Excel.Range used = sheet.UsedRange;
                    for (int r = 1; r <= used.Rows.Count; r++)
                    {
                        var row = new List<string>();
                        for (int c = 1; c <= used.Columns.Count; c++)
                            row.Add(Convert.ToString(((Excel.Range)used.Cells[r, c]).Value2));
                        if (row.Any(v => v != "")) Console.WriteLine("  " + ((Excel.Range)used.Cells[r, 1]).Row + ": " + string.Join(" | ", row));
                    }
                    foreach (Excel.Shape shape in sheet.Shapes)
                        Console.WriteLine("  shape " + shape.Name);
                }
            }
            foreach (string line in StandInCore.TraceLog)
                Console.WriteLine("trace " + line);
        }
    }
}
