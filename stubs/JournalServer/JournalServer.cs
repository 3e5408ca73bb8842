// Stand-in for the journals server of the financial consolidation provider (the server that 007's
// journals extension talks to through the core's SendXMLRequestEx). It keeps POV members,
// journals, templates, entity details and journal reports in memory and answers each req_* XML
// request from that state, in the reply shapes the extension parses; a request it cannot serve
// answers <exception><desc>...</desc></exception>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace JournalServer
{
    public class JournalLine
    {
        public string Entity = "", Account = "", ICP = "[ICP None]", Description = "";
        public double? Debit, Credit;
        public JournalLine Copy() { return (JournalLine)MemberwiseClone(); }
    }

    public class Journal
    {
        public int Id;
        /// <summary>
        /// Security holds a security class that is stored, saved and echoed back, but this stub
        /// never checks it against the user, unlike the real server, which limits journal access by
        /// security class.
        /// </summary>
        public string Label = "", Description = "", Type = "regular", BalanceType = "balanced", Status = "working", Group = "", Security = "[Default]";
        public bool ReadOnly;
        public string Scenario, Year, Period, Value;
        public List<JournalLine> Lines = new List<JournalLine>();
        public string CreatedBy = "", CreatedOn = "", SubmittedBy = "", SubmittedOn = "", ApprovedBy = "", ApprovedOn = "", PostedBy = "", PostedOn = "";
        /// <summary>Lines can be changed only while the journal is working or rejected.</summary>
        public bool Editable { get { return Status == "working" || Status == "rejected"; } }

        public Journal Copy()
        {
            Journal j = (Journal)MemberwiseClone();
            j.Lines = Lines.Select(l => l.Copy()).ToList();
            return j;
        }
    }

    public class Template
    {
        public int Id;
        public string Label, Group, BalanceType, Description, Type;
        public List<JournalLine> Lines = new List<JournalLine>();
    }

    public static class JournalService
    {
        /// <summary>
        /// Every created, submitted, approved and posted stamp takes this fixed user name in this
        /// stub, whatever user sends the request, unlike the real server, which records the user
        /// who acted.
        /// </summary>
        public const string User = "admin";
        public static readonly string[] Scenarios = { "Actual", "Budget" };
        public static readonly string[] Years = { "2024", "2025" };
        public static readonly string[] Periods = { "January", "February", "March" };
        public static readonly string[] Values = { "<Entity Curr Adjs>", "<Parent Curr Adjs>", "[Contribution Adjs]" };
        public static readonly string[] Entities = { "Boston", "Chicago", "NewYork" };
        public static readonly string[] Accounts = { "Cash", "Sales", "Receivables", "Payables" };
        public static readonly string[] ICPs = { "[ICP None]", "Boston", "Chicago" };
        static readonly string[] DefaultPOV = { "Actual", "2025", "January", "<Entity Curr Adjs>" };

        // Journal property codes and their display names (ids|displayNames|enable).
        static readonly string[][] Properties =
        {
            new[] { "balance_Type", "balanced|unbalanced|balancedbyentity", "Balanced|Unbalanced|Balanced by Entity", "" },
            new[] { "type", "regular|autoreversing|autoreversal", "Regular|Auto-reversing|Auto-reversal", "1|1|0" },
            new[] { "status", "working|submitted|rejected|approved|posted", "Working|Submitted|Rejected|Approved|Posted", "" },
            new[] { "groups", "Adjustments|Eliminations", "Adjustments|Eliminations", "" },
            new[] { "security_classes", "[Default]|Restricted", "[Default]|Restricted", "" },
        };

        // Workflow: the actions each status allows and the status each action leads to.
        static readonly Dictionary<string, string[]> Allowed = new Dictionary<string, string[]>
        {
            { "working", new[] { "submit", "delete" } },
            { "submitted", new[] { "unsubmit", "approve", "reject" } },
            { "rejected", new[] { "submit", "delete" } },
            { "approved", new[] { "post", "reject" } },
            { "posted", new[] { "unpost" } },
        };
        static readonly Dictionary<string, string> Target = new Dictionary<string, string>
        {
            { "submit", "submitted" }, { "unsubmit", "working" }, { "approve", "approved" },
            { "reject", "rejected" }, { "post", "posted" }, { "unpost", "approved" },
        };

        static readonly string[] ListColumns = { "label", "status", "type", "balanceType", "group", "entity", "desc", "short_description", "secClass", "createdBy", "createdOn", "submittedBy", "submittedOn", "approvedBy", "approvedOn", "postBy", "postOn" };
        static readonly string[] FilterFields = { "entity", "group", "label", "description", "journal_types", "balance_types", "Jrnlstatus" };
        static readonly string[] TemplateFilterFields = { "entity", "group", "label", "description", "balance_types" };
        static readonly string[] RowOptions = { "baseDetails", "lineItemDetails", "journals", "destTXN", "srcTXN" };

        /// <summary>
        /// These lists live only in memory in this stub: changes are lost when the process ends,
        /// and Reset puts back the seeded journals and templates. The real server keeps journals
        /// and templates in its application database.
        /// </summary>
        public static List<Journal> Journals;
        public static List<Template> Templates;
        public static List<string> Requests;
        public static Dictionary<string, string> savedFilter;
        static int nextId;

        static JournalService() { Reset(); }

        /// <summary>The provider name the journals server answers for in the stand-in core.</summary>
        public const string Provider = "Hyperion Financial Management";

        /// <summary>
        /// Registers the server with the stand-in core for the journals provider, the "hfm" type
        /// journal sheets name, and the server URLs given.
        /// </summary>
        public static void Register(params string[] urls)
        {
            foreach (string name in new[] { Provider, "hfm" }.Concat(urls))
            {
                Oracle.SmartView.Interop.SVRC.StandInServers.Register(name, Process);
                Oracle.SmartView.Interop.SVRC.StandInCore.ProviderServices[name] = new[] { "EntityDetails" };
            }
        }

        /// <summary>Back to the seeded state: two journals and three templates.</summary>
        public static void Reset()
        {
            Requests = new List<string>();
            savedFilter = FilterFields.ToDictionary(f => f, f => "");
            savedFilter["orderedVisibleCols"] = "label|status|type|balanceType|group|entity|desc";
            Templates = new List<Template>
            {
                new Template { Id = 1, Label = "Accruals", Group = "Adjustments", BalanceType = "balanced", Description = "Monthly accruals", Type = "standard",
                    Lines = { new JournalLine { Entity = "Boston", Account = "Receivables", Debit = 0 }, new JournalLine { Entity = "Boston", Account = "Sales", Credit = 0 } } },
                new Template { Id = 2, Label = "Rent", Group = "Adjustments", BalanceType = "balanced", Description = "Office rent", Type = "recurring",
                    Lines = { new JournalLine { Entity = "Chicago", Account = "Payables", Credit = 1200 }, new JournalLine { Entity = "Chicago", Account = "Cash", Debit = 1200 } } },
                new Template { Id = 3, Label = "Intercompany", Group = "Eliminations", BalanceType = "unbalanced", Description = "IC eliminations", Type = "standard",
                    Lines = { new JournalLine { Entity = "NewYork", Account = "Receivables", ICP = "Boston" } } },
            };
            Journals = new List<Journal>
            {
                NewJournal(1, "JE_Cash", "Cash reclass", "working", new JournalLine { Entity = "Boston", Account = "Cash", Debit = 100 }, new JournalLine { Entity = "Boston", Account = "Sales", Credit = 100 }),
                NewJournal(2, "JE_Sales", "Sales cut-off", "approved", new JournalLine { Entity = "Chicago", Account = "Sales", Debit = 250 }, new JournalLine { Entity = "Chicago", Account = "Receivables", Credit = 250 }),
            };
            nextId = 3;
        }

        static Journal NewJournal(int id, string label, string desc, string status, params JournalLine[] lines)
        {
            Journal j = new Journal { Id = id, Label = label, Description = desc, Status = status, Group = "Adjustments", CreatedBy = User, CreatedOn = Today(),
                Scenario = DefaultPOV[0], Year = DefaultPOV[1], Period = DefaultPOV[2], Value = DefaultPOV[3] };
            j.Lines.AddRange(lines);
            return j;
        }

        static string Today() { return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }

        /// <summary>Answers one request; every failure gives the exception shape.</summary>
        public static string Process(string request)
        {
            Requests.Add(request);
            try
            {
                XElement req = XElement.Parse(request);
                return Answer(req).ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        public static string Error(string desc)
        {
            return new XElement("exception", new XElement("desc", desc)).ToString(SaveOptions.DisableFormatting);
        }

        class ServerException : Exception { public ServerException(string m) : base(m) { } }

        static XElement Answer(XElement req)
        {
            switch (req.Name.LocalName)
            {
                case "req_enumJournalProperties":
                    return new XElement("res_enumJournalProperties", Properties.Select(p => new XElement("property", new XAttribute("name", p[0]),
                        new XElement("ids", p[1]), new XElement("displayNames", p[2]), new XElement("enable", p[3]))));
                case "req_GetPOVMemberList":
                    return new XElement("res_GetPOVMemberList", new XElement("preferences", new XElement("indent", new XAttribute("val", "1"))),
                        PovDim(0, "Scenario", Scenarios), PovDim(1, "Year", Years), PovDim(2, "Period", Periods), PovDim(3, "Value", Values));
                case "req_GetDefaultPOV":
                    return new XElement("res_GetDefaultPOV", new XElement("dims", "Entity|Account|ICP"), new XElement("mbrs", "Boston|Cash|[ICP None]"),
                        new XElement("mbrDesc", "Boston|Cash|[ICP None]"), new XElement("gen", "1|1|1"));
                case "req_listJournalInfo":
                    return new XElement("res_ListJournalInfo", ColsInfo(ListColumns, c => c.EndsWith("On") ? "11" : "3"), FilterXml(savedFilter, FilterFields, true));
                case "req_saveJournalFilter":
                    foreach (XElement f in req.Element("filter").Elements())
                        savedFilter[f.Name.LocalName == "colsInfo" ? "orderedVisibleCols" : f.Name.LocalName] = f.Value;
                    return new XElement("res_saveJournalFilter");
                case "req_listJournals":
                    return ListJournals(req);
                case "req_listJournalTemplateInfo":
                    return new XElement("res_listJournalTemplateInfo", ColsInfo(new[] { "label", "group", "balanceType", "desc" }, c => "3"),
                        FilterXml(TemplateFilterFields.ToDictionary(f => f, f => ""), TemplateFilterFields, false));
                case "req_listJournalTemplates":
                    return ListTemplates(req);
                case "req_performJournalAction":
                    return PerformAction(req);
                case "req_OpenJournal":
                    return JournalReply("res_OpenJournal", Find(Int(req.Element("journalID"))));
                case "req_RefreshJournal":
                    return JournalReply("res_RefreshJournal", Find(Int(req.Element("journalId"))));
                case "req_SaveJournal":
                    return new XElement("res_SaveJournal", new XElement("journalID", Save(req).Id));
                case "req_ScanJournal":
                    {
                        Journal j = FromRequest(req);
                        var errors = Validate(j);
                        if (errors.Count > 0)
                            throw new ServerException(string.Join("; ", errors.Select(e => e.Key + ": " + e.Value)));
                        return new XElement("res_ScanJournal");
                    }
                case "req_ValidateJournal":
                    {
                        var errors = Validate(FromRequest(req));
                        return new XElement("res_ValidateJournal", errors.Count == 0 ? null :
                            new XElement("errors", errors.Select(e => new XElement("error", new XAttribute("name", e.Key), e.Value))));
                    }
                case "req_CreateJournal":
                    return CreateJournal(req);
                case "req_CreateJournalFromGrid":
                    return CreateFromGrid(req);
                case "req_JournalToGrid":
                    return JournalToGrid(req);
                case "req_EntityDetails":
                    return EntityDetails(req);
                case "req_ListJournalReports":
                    return ListReports(req.Element("path") == null ? "" : req.Element("path").Value);
                case "req_DownloadJournalReport":
                    return DownloadReport(req.Element("name").Value);
                default:
                    throw new ServerException("Unsupported request " + req.Name.LocalName);
            }
        }

        #region helpers

        static int Int(XElement e)
        {
            int v;
            if (e == null || !int.TryParse(e.Value, out v))
                throw new ServerException("Invalid journal id");
            return v;
        }

        static Journal Find(int id)
        {
            Journal j = Journals.FirstOrDefault(x => x.Id == id);
            if (j == null)
                throw new ServerException("Journal " + id + " does not exist");
            return j;
        }

        static string Encode(string s) { return s.Replace("^", "^c").Replace("|", "^p"); }
        static string Decode(string s) { return s.Replace("^p", "|").Replace("^c", "^"); }

        /// <summary>A '|' list, flagged enc="1" and encoded when a value holds '|' or '^'.</summary>
        static XElement PipeList(string name, IEnumerable<string> values)
        {
            List<string> list = values.Select(v => v ?? "").ToList();
            bool enc = list.Any(v => v.Contains("|") || v.Contains("^"));
            return new XElement(name, enc ? new XAttribute("enc", "1") : null, string.Join("|", enc ? list.Select(Encode) : list));
        }

        static string Num(double? v) { return v.HasValue ? v.Value.ToString("0.##", CultureInfo.InvariantCulture) : ""; }

        static double? ParseNum(string s)
        {
            double v;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : (double?)null;
        }

        /// <summary>'*' matches any run of characters; an empty pattern matches everything.</summary>
        static bool Like(string value, string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
                return true;
            return pattern.Split(';').Any(p => Regex.IsMatch(value ?? "", "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase));
        }

        static bool InList(string code, string list)
        {
            return string.IsNullOrEmpty(list) || list.Split('|').Contains(code);
        }

        static XElement PovDim(int id, string name, string[] members)
        {
            return new XElement("dim", new XAttribute("id", id), new XAttribute("name", name), new XAttribute("selected_mbr", DefaultPOV[id]),
                members.Select((m, i) => new XElement("mbr", new XAttribute("id", i), new XAttribute("name", m), new XAttribute("display", m), new XAttribute("lvl", 0))));
        }

        static XElement ColsInfo(string[] ids, Func<string, string> type)
        {
            return new XElement("availableColsInfo", new XElement("id", string.Join("|", ids)), new XElement("dispText", string.Join("|", ids)),
                new XElement("isDynamic", string.Join("|", ids.Select(i => "0"))), new XElement("type", string.Join("|", ids.Select(type))));
        }

        static XElement FilterXml(Dictionary<string, string> values, string[] fields, bool withCols)
        {
            return new XElement("filter", fields.Select(f => new XElement(f, new XAttribute("enc", "0"), values.ContainsKey(f) ? values[f] : "")),
                withCols ? new XElement("colsInfo", new XElement("orderedVisibleCols", new XAttribute("enc", "0"), values["orderedVisibleCols"])) : null);
        }

        /// <summary>The filter a list request asks for; reset="1" asks for the empty filter.</summary>
        static Dictionary<string, string> ReadFilter(XElement req, string[] fields)
        {
            XElement filter = req.Element("filter");
            bool reset = filter != null && (string)filter.Attribute("reset") == "1";
            return fields.ToDictionary(f => f, f => reset || filter == null || filter.Element(f) == null ? "" : filter.Element(f).Value);
        }

        static Dictionary<string, string> ReadPOV(XElement req)
        {
            Dictionary<string, string> pov = new Dictionary<string, string>();
            XElement b = req.Element("backgroundPOV");
            if (b != null)
                foreach (XElement d in b.Elements("dim"))
                    pov[(string)d.Attribute("name")] = (string)d.Attribute("member");
            return pov;
        }

        static void SetPOV(Journal j, Dictionary<string, string> pov)
        {
            string v;
            if (pov.TryGetValue("Scenario", out v) && v != "") j.Scenario = v;
            if (pov.TryGetValue("Year", out v) && v != "") j.Year = v;
            if (pov.TryGetValue("Period", out v) && v != "") j.Period = v;
            if (pov.TryGetValue("Value", out v) && v != "") j.Value = v;
        }

        static bool SamePOV(Journal a, Journal b)
        {
            return a.Scenario == b.Scenario && a.Year == b.Year && a.Period == b.Period && a.Value == b.Value;
        }

        static string[] Actions(Journal j) { return Allowed[j.Status].Where(a => a != "delete").ToArray(); }

        #endregion

        #region journals

        static XElement ListJournals(XElement req)
        {
            Dictionary<string, string> f = ReadFilter(req, FilterFields);
            Dictionary<string, string> pov = ReadPOV(req);
            Journal povJournal = new Journal();
            SetPOV(povJournal, pov);
            List<Journal> list = Journals.Where(j =>
                (povJournal.Scenario == null || j.Scenario == povJournal.Scenario) && (povJournal.Year == null || j.Year == povJournal.Year) &&
                (povJournal.Period == null || j.Period == povJournal.Period) && (povJournal.Value == null || j.Value == povJournal.Value) &&
                Like(j.Label, f["label"]) && Like(j.Group, f["group"]) && Like(j.Description, f["description"]) &&
                (string.IsNullOrEmpty(f["entity"]) || j.Lines.Any(l => Like(l.Entity, f["entity"]))) &&
                InList(j.Type, f["journal_types"]) && InList(j.BalanceType, f["balance_types"]) && InList(j.Status, f["Jrnlstatus"])).ToList();
            XElement journals = new XElement("Journals");
            if (list.Count > 0)
            {
                journals.Add(PipeList("id", list.Select(j => j.Id.ToString())), PipeList("rowID", list.Select((j, i) => i.ToString())),
                    PipeList("label", list.Select(j => j.Label)), PipeList("status", list.Select(j => j.Status)), PipeList("type", list.Select(j => j.Type)),
                    PipeList("balanceType", list.Select(j => j.BalanceType)), PipeList("group", list.Select(j => j.Group)),
                    PipeList("entity", list.Select(j => string.Join(",", j.Lines.Select(l => l.Entity).Distinct()))),
                    PipeList("desc", list.Select(j => j.Description)), PipeList("short_description", list.Select(j => j.Description.Length > 20 ? j.Description.Substring(0, 20) : j.Description)),
                    PipeList("secClass", list.Select(j => j.Security)), PipeList("createdBy", list.Select(j => j.CreatedBy)), PipeList("createdOn", list.Select(j => j.CreatedOn)),
                    PipeList("submittedBy", list.Select(j => j.SubmittedBy)), PipeList("submittedOn", list.Select(j => j.SubmittedOn)),
                    PipeList("approvedBy", list.Select(j => j.ApprovedBy)), PipeList("approvedOn", list.Select(j => j.ApprovedOn)),
                    PipeList("postBy", list.Select(j => j.PostedBy)), PipeList("postOn", list.Select(j => j.PostedOn)));
            }
            f["orderedVisibleCols"] = savedFilter["orderedVisibleCols"];
            return new XElement("res_ListJournal", journals, FilterXml(f, FilterFields, false));
        }

        static XElement PerformAction(XElement req)
        {
            string action = req.Element("action").Value;
            List<Journal> journals = req.Element("journalId").Value.Split('|').Select(id => Find(int.Parse(id))).ToList();
            foreach (Journal j in journals)
            {
                if (!Allowed[j.Status].Contains(action))
                    throw new ServerException("Cannot " + action + " journal " + j.Label + ": its status is " + j.Status);
                var errors = action == "submit" || action == "approve" || action == "post" ? Validate(j) : null;
                if (errors != null && errors.Count > 0)
                    throw new ServerException("Cannot " + action + " journal " + j.Label + ": " + errors[0].Key + ": " + errors[0].Value);
            }
            foreach (Journal j in journals)
            {
                if (action == "delete")
                {
                    Journals.Remove(j);
                    continue;
                }
                j.Status = Target[action];
                if (action == "submit") { j.SubmittedBy = User; j.SubmittedOn = Today(); }
                if (action == "approve") { j.ApprovedBy = User; j.ApprovedOn = Today(); }
                if (action == "post") { j.PostedBy = User; j.PostedOn = Today(); }
                if (action == "unpost") { j.PostedBy = ""; j.PostedOn = ""; }
            }
            // The reply names each journal's new status (the extension reads an empty reply as failure).
            return new XElement("res_performJournalAction", journals.Select(j => new XElement("journal", new XAttribute("id", j.Id), action == "delete" ? "deleted" : j.Status)));
        }

        static XElement PropertiesXml(Journal j)
        {
            return new XElement("properties", new XElement("label", j.Label), new XElement("description", j.Description), new XElement("type", j.Type),
                new XElement("balance_type", j.BalanceType), new XElement("status", j.Status), new XElement("group", j.Group),
                new XElement("security", j.Security), new XElement("readonly", j.ReadOnly || !j.Editable ? "1" : "0"));
        }

        static XElement JournalReply(string root, Journal j, bool saved = true)
        {
            return new XElement(root, PropertiesXml(j), new XElement("possibleActions", saved ? string.Join("|", Actions(j)) : ""), JournalGrid(j));
        }

        static readonly string[] Header = { "Entity", "Account", "ICP", "Debit", "Credit", "Description" };

        /// <summary>
        /// The journal as a grid: a header row (row dimensions, Debit, Credit, Description), one row
        /// per line and two empty rows for new lines; the POV dimensions ride on the dims.
        /// </summary>
        public static XElement JournalGrid(Journal j)
        {
            List<string> vals = new List<string>(Header), types = Header.Select(h => "0").ToList();
            foreach (JournalLine l in j.Lines.Concat(new[] { new JournalLine { ICP = "" }, new JournalLine { ICP = "" } }))
            {
                vals.AddRange(new[] { l.Entity, l.Account, l.ICP, Num(l.Debit), Num(l.Credit), l.Description });
                types.AddRange(new[] { "0", "0", "0", "1", "1", "1" });
            }
            int rows = j.Lines.Count + 3;
            return new XElement("grid",
                new XElement("dims",
                    new XElement("dim", new XAttribute("id", 0), new XAttribute("name", "Entity"), new XAttribute("row", 0)),
                    new XElement("dim", new XAttribute("id", 1), new XAttribute("name", "Account"), new XAttribute("row", 1)),
                    new XElement("dim", new XAttribute("id", 2), new XAttribute("name", "ICP"), new XAttribute("row", 2)),
                    new XElement("dim", new XAttribute("id", 3), new XAttribute("name", "Amount"), new XAttribute("col", 0)),
                    PovXml(4, "Scenario", j.Scenario), PovXml(5, "Year", j.Year), PovXml(6, "Period", j.Period), PovXml(7, "Value", j.Value)),
                new XElement("slices", new XElement("slice", new XAttribute("rows", rows), new XAttribute("cols", Header.Length),
                    new XElement("data", new XElement("range", new XAttribute("start", 0), new XAttribute("end", rows * Header.Length - 1),
                        PipeList("vals", vals), new XElement("types", string.Join("|", types)))))));
        }

        static XElement PovXml(int id, string name, string member)
        {
            return new XElement("dim", new XAttribute("id", id), new XAttribute("name", name), new XAttribute("pov", member ?? ""), new XAttribute("display", member ?? ""));
        }

        /// <summary>Reads a grid (as the journal grid above, or a sheet serialized in that layout).</summary>
        static List<string[]> GridRows(XElement grid, out int cols)
        {
            XElement slice = grid.Element("slices").Element("slice");
            cols = (int)slice.Attribute("cols");
            XElement valsNode = slice.Element("data").Element("range").Element("vals");
            string[] vals = valsNode.Value.Split('|');
            if ((string)valsNode.Attribute("enc") == "1")
                vals = vals.Select(Decode).ToArray();
            List<string[]> rows = new List<string[]>();
            for (int start = 0; start + cols <= vals.Length; start += cols)
                rows.Add(vals.Skip(start).Take(cols).Select(v => v.Trim()).ToArray());
            return rows;
        }

        static List<JournalLine> ParseLines(XElement grid)
        {
            int cols;
            List<string[]> rows = GridRows(grid, out cols);
            int[] idx = Header.Select(h => Array.IndexOf(rows[0], h)).ToArray();
            if (idx[0] < 0 || idx[1] < 0 || idx[3] < 0 || idx[4] < 0)
                throw new ServerException("The grid is not a journal grid");
            Func<string[], int, string> cell = (r, i) => idx[i] < 0 ? "" : r[idx[i]];
            return rows.Skip(1).Where(r => Enumerable.Range(0, Header.Length).Any(i => cell(r, i) != ""))
                .Select(r => new JournalLine { Entity = cell(r, 0), Account = cell(r, 1), ICP = cell(r, 2) == "" ? "[ICP None]" : cell(r, 2),
                    Debit = ParseNum(cell(r, 3)), Credit = ParseNum(cell(r, 4)), Description = cell(r, 5) }).ToList();
        }

        /// <summary>The journal a save, scan or validate request describes (not stored).</summary>
        static Journal FromRequest(XElement req)
        {
            int id;
            XElement idNode = req.Element("journalId");
            Journal stored = idNode != null && int.TryParse(idNode.Value, out id) ? Journals.FirstOrDefault(x => x.Id == id) : null;
            Journal j = stored == null ? new Journal { Id = -1 } : stored.Copy();
            XElement props = req.Element("properties");
            if (props != null)
                foreach (XElement p in props.Elements())
                {
                    switch (p.Name.LocalName)
                    {
                        case "label": j.Label = p.Value; break;
                        case "description": j.Description = p.Value; break;
                        case "type": if (p.Value != "") j.Type = p.Value; break;
                        case "balance_type": if (p.Value != "") j.BalanceType = p.Value; break;
                        case "group": j.Group = p.Value; break;
                        case "security": if (p.Value != "") j.Security = p.Value; break;
                        case "readonly": j.ReadOnly = p.Value != "0" && p.Value != ""; break;
                    }
                }
            SetPOV(j, ReadPOV(req));
            XElement grid = req.Descendants("grid").FirstOrDefault();
            if (grid != null)
                j.Lines = ParseLines(grid);
            return j;
        }

        /// <summary>Members must exist, a line holds a debit or a credit, and balanced journals balance.</summary>
        public static List<KeyValuePair<string, string>> Validate(Journal j)
        {
            var errors = new List<KeyValuePair<string, string>>();
            if (j.Lines.Count == 0)
                errors.Add(new KeyValuePair<string, string>("Lines", "The journal has no lines"));
            for (int i = 0; i < j.Lines.Count; i++)
            {
                JournalLine l = j.Lines[i];
                string row = "Row " + (i + 2);
                if (!Entities.Contains(l.Entity)) errors.Add(new KeyValuePair<string, string>(row, "Invalid entity '" + l.Entity + "'"));
                if (!Accounts.Contains(l.Account)) errors.Add(new KeyValuePair<string, string>(row, "Invalid account '" + l.Account + "'"));
                if (!ICPs.Contains(l.ICP)) errors.Add(new KeyValuePair<string, string>(row, "Invalid ICP '" + l.ICP + "'"));
                if (l.Debit.HasValue && l.Credit.HasValue) errors.Add(new KeyValuePair<string, string>(row, "A line holds either a debit or a credit"));
            }
            var groups = j.BalanceType == "balanced" ? j.Lines.GroupBy(l => "") : j.BalanceType == "balancedbyentity" ? j.Lines.GroupBy(l => l.Entity) : Enumerable.Empty<IGrouping<string, JournalLine>>();
            foreach (var g in groups)
            {
                double debit = g.Sum(l => l.Debit ?? 0), credit = g.Sum(l => l.Credit ?? 0);
                if (Math.Abs(debit - credit) > 0.005)
                    errors.Add(new KeyValuePair<string, string>("Balance" + (g.Key == "" ? "" : " " + g.Key), "Debits " + Num(debit) + " and credits " + Num(credit) + " differ"));
            }
            return errors;
        }

        static Journal Save(XElement req)
        {
            Journal j = FromRequest(req);
            if (string.IsNullOrEmpty(j.Label))
                throw new ServerException("A journal needs a label");
            if (Journals.Any(x => x.Id != j.Id && x.Label == j.Label && SamePOV(x, j)))
                throw new ServerException("A journal labelled " + j.Label + " already exists");
            if (!Properties[1][1].Split('|').Contains(j.Type) || !Properties[0][1].Split('|').Contains(j.BalanceType))
                throw new ServerException("Invalid journal type or balance type");
            if (j.Id == -1)
            {
                j.Id = nextId++;
                j.Status = "working";
                j.CreatedBy = User;
                j.CreatedOn = Today();
                Journals.Add(j);
                return j;
            }
            Journal stored = Find(j.Id);
            if (!stored.Editable)
                throw new ServerException("Journal " + stored.Label + " is " + stored.Status + " and cannot be modified");
            Journals[Journals.IndexOf(stored)] = j;
            return j;
        }

        #endregion

        #region templates and creation

        static XElement ListTemplates(XElement req)
        {
            Dictionary<string, string> f = ReadFilter(req, TemplateFilterFields);
            List<Template> list = Templates.Where(t => Like(t.Label, f["label"]) && Like(t.Group, f["group"]) && Like(t.Description, f["description"]) &&
                (string.IsNullOrEmpty(f["entity"]) || t.Lines.Any(l => Like(l.Entity, f["entity"]))) && InList(t.BalanceType, f["balance_types"])).ToList();
            XElement templates = new XElement("templates");
            if (list.Count > 0)
                templates.Add(PipeList("id", list.Select(t => t.Id.ToString())), PipeList("label", list.Select(t => t.Label)), PipeList("group", list.Select(t => t.Group)),
                    PipeList("balanceType", list.Select(t => t.BalanceType)), PipeList("desc", list.Select(t => t.Description)), PipeList("templateType", list.Select(t => t.Type)));
            return new XElement("res_listJournalTemplates", templates, FilterXml(f, TemplateFilterFields, false));
        }

        static Journal FromTemplate(Template t, Dictionary<string, string> pov)
        {
            Journal j = new Journal { Id = -1, Label = t.Label, Description = t.Description, BalanceType = t.BalanceType, Group = t.Group,
                Scenario = DefaultPOV[0], Year = DefaultPOV[1], Period = DefaultPOV[2], Value = DefaultPOV[3] };
            j.Lines = t.Lines.Select(l => l.Copy()).ToList();
            SetPOV(j, pov);
            return j;
        }

        static XElement CreateJournal(XElement req)
        {
            Dictionary<string, string> pov = ReadPOV(req);
            XElement template = req.Element("template");
            string type = template.Element("templateType").Value;
            XElement labelsNode = template.Element("templateLabels");
            string[] labels = labelsNode.Value == "" ? new string[0] : labelsNode.Value.Split('|');
            if ((string)labelsNode.Attribute("enc") == "1")
                labels = labels.Select(Decode).ToArray();
            Func<string, Template> find = label =>
            {
                Template t = Templates.FirstOrDefault(x => x.Label == label && x.Type == type);
                if (t == null)
                    throw new ServerException("Template " + label + " does not exist");
                return t;
            };
            switch (type)
            {
                case "blank":
                    {
                        Journal j = new Journal { Id = -1, Scenario = DefaultPOV[0], Year = DefaultPOV[1], Period = DefaultPOV[2], Value = DefaultPOV[3] };
                        SetPOV(j, pov);
                        return JournalReply("res_CreateJournal", j, false);
                    }
                case "standard":
                    if (labels.Length != 1)
                        throw new ServerException("Select one standard template");
                    return JournalReply("res_CreateJournal", FromTemplate(find(labels[0]), pov), false);
                case "recurring":
                    {
                        List<Journal> created = labels.Select(l => FromTemplate(find(l), pov)).ToList();
                        foreach (Journal j in created)
                        {
                            if (Journals.Any(x => x.Label == j.Label && SamePOV(x, j)))
                                throw new ServerException("A journal labelled " + j.Label + " already exists");
                        }
                        foreach (Journal j in created)
                        {
                            j.Id = nextId++;
                            j.CreatedBy = User;
                            j.CreatedOn = Today();
                            Journals.Add(j);
                        }
                        return new XElement("res_CreateJournal", new XElement("message", created.Count + " journal(s) created from recurring templates"));
                    }
                default:
                    throw new ServerException("Unknown template type " + type);
            }
        }

        /// <summary>
        /// The members a cell of an ad hoc grid stands for: row dimensions from its row, column
        /// dimensions from its column, the others from the POV.
        /// </summary>
        static Dictionary<string, string> CellPOV(XElement grid, List<string[]> rows, int r, int c)
        {
            Dictionary<string, string> members = new Dictionary<string, string>();
            foreach (XElement d in grid.Element("dims").Elements("dim"))
            {
                string name = (string)d.Attribute("name");
                if (d.Attribute("row") != null) members[name] = rows[r][(int)d.Attribute("row")];
                else if (d.Attribute("col") != null) members[name] = rows[(int)d.Attribute("col")][c];
                else if (d.Attribute("pov") != null) members[name] = (string)d.Attribute("pov");
            }
            return members;
        }

        static XElement CreateFromGrid(XElement req)
        {
            XElement grid = req.Element("grid");
            int cols;
            List<string[]> rows = GridRows(grid, out cols);
            Journal j = new Journal { Id = -1, BalanceType = "unbalanced", Scenario = DefaultPOV[0], Year = DefaultPOV[1], Period = DefaultPOV[2], Value = DefaultPOV[3] };
            string selected = req.Element("selectedCells") == null ? "" : req.Element("selectedCells").Value;
            foreach (string ordinal in selected.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int o = int.Parse(ordinal), r = o / cols, c = o % cols;
                Dictionary<string, string> m = CellPOV(grid, rows, r, c);
                SetPOV(j, m);
                double? v = ParseNum(rows[r][c]);
                string icp;
                j.Lines.Add(new JournalLine { Entity = m.ContainsKey("Entity") ? m["Entity"] : "", Account = m.ContainsKey("Account") ? m["Account"] : "",
                    ICP = m.TryGetValue("ICP", out icp) ? icp : "[ICP None]", Debit = v >= 0 ? v : null, Credit = v < 0 ? -v : null });
            }
            if (j.Lines.Count == 0)
                throw new ServerException("Select the grid's data cells to create a journal from");
            return JournalReply("res_CreateJournalFromGrid", j, false);
        }

        /// <summary>Posted amount (debits less credits) of an intersection.</summary>
        static double Posted(string entity, string account, string icp, Journal pov)
        {
            return Journals.Where(x => x.Status == "posted" && x.Scenario == pov.Scenario && x.Year == pov.Year && x.Period == pov.Period && x.Value == pov.Value)
                .SelectMany(x => x.Lines).Where(l => l.Entity == entity && l.Account == account && l.ICP == icp).Sum(l => (l.Debit ?? 0) - (l.Credit ?? 0));
        }

        /// <summary>An ad hoc grid of the posted data behind the selected journal rows.</summary>
        static XElement JournalToGrid(XElement req)
        {
            Journal j = FromRequest(req);
            string selection = req.Element("row_id") == null ? "-1" : req.Element("row_id").Value;
            List<JournalLine> lines = selection == "-1" || selection == "" ? j.Lines :
                selection.Split('|').Select(s => int.Parse(s) - 2).Where(i => i >= 0 && i < j.Lines.Count).Select(i => j.Lines[i]).ToList();
            List<string> vals = new List<string> { "", "", "", j.Period };
            List<string> types = new List<string> { "0", "0", "0", "0" };
            foreach (JournalLine l in lines)
            {
                vals.AddRange(new[] { l.Entity, l.Account, l.ICP, Num(Posted(l.Entity, l.Account, l.ICP, j)) });
                types.AddRange(new[] { "0", "0", "0", "1" });
            }
            int rows = lines.Count + 1;
            return new XElement("res_JournalToGrid", new XElement("grid",
                new XElement("dims",
                    new XElement("dim", new XAttribute("id", 0), new XAttribute("name", "Entity"), new XAttribute("row", 0)),
                    new XElement("dim", new XAttribute("id", 1), new XAttribute("name", "Account"), new XAttribute("row", 1)),
                    new XElement("dim", new XAttribute("id", 2), new XAttribute("name", "ICP"), new XAttribute("row", 2)),
                    new XElement("dim", new XAttribute("id", 3), new XAttribute("name", "Period"), new XAttribute("col", 0)),
                    PovXml(4, "Scenario", j.Scenario), PovXml(5, "Year", j.Year), PovXml(6, "Value", j.Value)),
                new XElement("slices", new XElement("slice", new XAttribute("rows", rows), new XAttribute("cols", 4),
                    new XElement("data", new XElement("range", new XAttribute("start", 0), new XAttribute("end", rows * 4 - 1),
                        PipeList("vals", vals), new XElement("types", string.Join("|", types))))))));
        }

        #endregion

        #region entity details and reports

        /// <summary>
        /// Entity details of a cell: the journals whose lines touch its entity (and account) in its
        /// scenario, year and period, each label linking to its journal.
        /// </summary>
        static XElement EntityDetails(XElement req)
        {
            Dictionary<string, string> pov = req.Element("pov").Elements("dim").ToDictionary(d => (string)d.Attribute("name"), d => d.Value);
            Func<string, string> member = name => pov.ContainsKey(name) ? pov[name] : null;
            Dictionary<string, bool> options = RowOptions.ToDictionary(o => o, o => o == "journals" || o == "baseDetails");
            if (req.Element("rowOptions") != null)
                foreach (XElement item in req.Element("rowOptions").Elements("item"))
                    options[(string)item.Attribute("id")] = (string)item.Attribute("enabled") == "true";
            if (member("Entity") == null)
                throw new ServerException("The cell has no entity");
            List<string> vals = new List<string> { "Journal", "Account", "Status", "Debit", "Credit" }, ids = vals.Select(v => "").ToList(), types = vals.Select(v => "1").ToList();
            int rows = 0;
            if (options["journals"])
                foreach (Journal j in Journals.Where(x => x.Scenario == member("Scenario") && x.Year == member("Year") && x.Period == member("Period")))
                    foreach (JournalLine l in j.Lines.Where(l => l.Entity == member("Entity") && (member("Account") == null || l.Account == member("Account"))))
                    {
                        vals.AddRange(new[] { j.Label, l.Account, j.Status, Num(l.Debit), Num(l.Credit) });
                        ids.AddRange(new[] { j.Id.ToString(), "", "", "", "" });
                        types.AddRange(new[] { "2", "0", "0", "0", "0" });
                        rows++;
                    }
            // The view, consolidation mode, currencies and user in this reply are fixed values in
            // this stub, whatever entity or member the request names. For example, EntityCurrency
            // is USD for every entity, while the real server gives each entity's own currency.
            return new XElement("res_EntityDetails",
                new XElement("dims", pov.Select((p, i) => new XElement("dim", new XAttribute("id", i), new XAttribute("name", p.Key), new XAttribute("pov", p.Value)))),
                new XElement("ReportView", "Journals"), new XElement("ScenarioView", "Periodic"), new XElement("MissingDataJournalView", "Zero"),
                new XElement("ConsolidationMode", "Entity Currency"), new XElement("EntityCurrency", "USD"), new XElement("ParentCurrency", "USD"),
                new XElement("UserName", User), new XElement("ClientTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)),
                new XElement("grid", new XElement("data", new XElement("range", new XAttribute("rows", rows), new XAttribute("cols", 5),
                    PipeList("vals", vals), new XElement("JournalIds", string.Join("|", ids)), new XElement("types", string.Join("|", types))))),
                new XElement("rowOptions", options.Select(o => new XElement("item", new XAttribute("id", o.Key), new XAttribute("enabled", o.Value ? "true" : "false")))));
        }

        // Report folders: path -> (type, name, description); type 0 is a folder.
        static readonly Dictionary<string, string[][]> ReportTree = new Dictionary<string, string[][]>
        {
            { "", new[] { new[] { "0", "Monthly", "Monthly reports" }, new[] { "1", "Journal Summary", "All journals with their totals" } } },
            { "\\Monthly", new[] { new[] { "1", "Posted Journals", "Posted journals" }, new[] { "1", "Unposted Journals", "Journals not posted yet" } } },
        };

        static XElement ListReports(string path)
        {
            string[][] items;
            if (!ReportTree.TryGetValue(path, out items))
                throw new ServerException("Folder " + path + " does not exist");
            return new XElement("res_ListJournalReports",
                new XElement("availableColsInfo", new XElement("id", "type|name|desc"), new XElement("dispText", "Type|Name|Description"), new XElement("type", "3|3|3")),
                new XElement("journalReports", new XElement("type", string.Join("|", items.Select(i => i[0]))),
                    new XElement("name", string.Join("|", items.Select(i => i[1]))), new XElement("desc", string.Join("|", items.Select(i => i[2])))));
        }

        /// <summary>A report as a CSV file (label, status, POV, total debit and credit per journal).</summary>
        static XElement DownloadReport(string name)
        {
            Func<Journal, bool> which;
            switch (name)
            {
                case "Journal Summary": which = j => true; break;
                case "Posted Journals": which = j => j.Status == "posted"; break;
                case "Unposted Journals": which = j => j.Status != "posted"; break;
                default: throw new ServerException("Report " + name + " does not exist");
            }
            StringBuilder csv = new StringBuilder("Label,Status,Scenario,Year,Period,Value,Debit,Credit\n");
            foreach (Journal j in Journals.Where(which))
                csv.Append(string.Join(",", j.Label, j.Status, j.Scenario, j.Year, j.Period, j.Value, Num(j.Lines.Sum(l => l.Debit ?? 0)), Num(j.Lines.Sum(l => l.Credit ?? 0)))).Append('\n');
            return new XElement("res_DownloadJournalReport", new XElement("fileName", name.Replace(" ", "_") + ".csv"),
                new XElement("content", Convert.ToBase64String(Encoding.UTF8.GetBytes(csv.ToString()))));
        }

        #endregion
    }
}
