/*
 * Inserts analysis views from a BI server into the active Office host (Excel, PowerPoint or Word)
 * through the Smart View interop connection. The entry points fetch report, view or dashboard
 * metadata and gather prompt selections. They then call CreateViewCollection, which fills an
 * ArrayList with two-element entries (a view object and its generated payload) and grows the
 * layout's row and column counts. RenderViewCollectionUsingLayoutManager places those entries into
 * a Smart View layout grid for PowerPoint or Word, or hands them to the Excel variant, which
 * stacks them from the active cell. InsertSingleView and InsertDashboardPage loop so that an
 * expired-session error can reconnect and retry from the start. Shared state is the
 * PELMELIOExtension.Interactive flag, which decides whether errors are shown or rethrown, and the
 * static flag that limits the designer warning to one display.
 */
namespace PELMELIO.Common
{
  #region Package Imports
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using PELMELIO.BIPlusObjects;
  using PELMELIO.Properties;
  using PELMELIO.UI;
  using PELMELIO.Utils;
  using Microsoft.Office.Interop.Excel;
  using Oracle.SmartView.Interop.SVRC;
  using oracle.bi.ui.cs.fwk.exception;
  using oracle.bi.ui.cs.svs.common;
  using oracle.bi.ui.cs.svs.metadata;
  using oracle.bi.ui.cs.svs.metadata.dashboard;
  using oracle.bi.ui.cs.svs.datamodel;
  #endregion

  /// <summary>
  /// This is class hosts all the external editor functions for SmartView.
  /// </summary>
  public static class RenderHelper
  {
    /// <summary>
    /// Indicates if we need to display a warning when the editor is called
    /// </summary>
    private static bool HasShowViewDesingerWarning;

    #region internal methods

    /// <summary>
    /// Invokes the view designer with an existing Adhoc report.
    /// </summary>
    /// <param name="reportPath">path of the adhoc report</param>
    /// <param name="viewName">view name</param>
    internal static void EditView(PELMELIOServiceManager _PELMELIOSvsManager, string reportPath, string viewName)
    {
      try
      {
        // When the service manager reports no ad hoc edit support, the user is warned and nothing
        // else happens.
        if (_PELMELIOSvsManager.SupportAdhocEdit() == false)
        {
          CommonUtils.MessageBoxCultured.Show(Resources.STR_ADHOC_EDIT_DOES_NOT_SUPPORT, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }

        // The static flag is set after the first display, so this informational warning appears
        // once per process rather than on every edit.
        if (HasShowViewDesingerWarning == false)
        {
          CommonUtils.MessageBoxCultured.Show(Resources.STR_VW_DESIGNER_WARN_NO_SUPPORT_ANSWER_SERVER, Resources.STR_PELMELIO_WARNING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
          HasShowViewDesingerWarning = true;
        }

        // Asks the metadata service to include presentation metadata in the definition it returns
        // for the report path.
        MetadataSvsOpts ops = new MetadataSvsOpts();
        ops.PopulatePresentationMetadata = true;

        IMetadataObjDefn iMetadataObjDefn = _PELMELIOSvsManager.MetadataSvs.getMetadataObjDefn(reportPath, ops);


        // Only report definitions continue; any other metadata type falls through and the method
        // ends without a message.
        if (iMetadataObjDefn is ReportDefn)
        {
          // Editor initialization failing is taken to mean the report cannot be edited ad hoc, so
          // an error is shown and no designer opens.
          try
          {
            _PELMELIOSvsManager.InitializeReportEditor((IReport)iMetadataObjDefn, viewName);

          }
          catch (Exception)
          {
            //in case the report is not compatible with advhoc
            CommonUtils.MessageBoxCultured.Show(Resources.STR_VW_DESIGNER_ERROR_REPORT_NOT_SUPPORT, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }

          // The ad hoc view definition is built only after InitializeReportEditor has succeeded
          // for the same view name.
          BIAdHocViewDefn adHocView = new BIAdHocViewDefn(_PELMELIOSvsManager, viewName);

          ViewDesignerTabbed viewDesigner = new ViewDesignerTabbed(_PELMELIOSvsManager, adHocView);
          // Only OK leads to rendering; cancelling the designer leaves the document unchanged.
          if (viewDesigner.ShowDialog() == DialogResult.OK)
          {

            try
            {
              // The designer's edited definition replaces the one passed into it, so the user's
              // changes are what gets rendered.
              adHocView = viewDesigner.AdhocViewDefn;
              // Render this particular view.
              adHocView.RenderView(null);
            }
            catch (Exception)
            {
            }
            finally
            {
              // Runs whether rendering succeeded or failed, so the ribbon and TOC are always
              // reactivated after an OK; a failure here is reported on its own.
              try
              {
                Utility.ActivateOBIEERibbonAndTOC(true);
              }
              catch (Exception ex2)
              {
                CommonUtils.MessageBoxCultured.Show(ex2.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Catches failures outside the inner handlers, such as the metadata lookup, and shows
        // their message as an error.
        CommonUtils.MessageBoxCultured.Show(ex.Message, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    /// <summary>
    /// This method is to render ad-hoc analysis from smartview request.
    /// </summary>
    /// <param name="reportPath">path of the report</param>
    /// <param name="viewName">view to render</param>
    /// <param name="preDefninedPrompts">prompt values to apply, if any</param>
    /// <param name="renderFormat">format in which the view is rendered</param>
    internal static ISVObject[] InsertSingleView(
      PELMELIOServiceManager _PELMELIOSvsManager,
      string reportPath,
      string viewName,
      BIReportPrompt[] preDefninedPrompts,
      RenderFormat renderFormat)
    {
      // Captured before the loop because the loop forces Interactive to true. The finally block
      // restores this value on every pass, and the catch blocks use it to choose between showing a
      // message and rethrowing, which follows the caller's setting.
      bool oldInteractive = PELMELIOExtension.Interactive;
      // isExcel is true only when the Smart View connection's host application is Excel; it later
      // selects the Excel-only formats and the table XML flavour.
      ISVConnOffice2 officeConnection = (ISVConnOffice2)new SVConnOfficeClass();
      bool isExcel = false;
      object officeApp = officeConnection.GetOfficeApplication();
      if (officeApp is Microsoft.Office.Interop.Excel.Application)
        isExcel = true;

      // The loop exists only for the expired-session retry; every other path returns or breaks out
      // of it.
      while (true)
      {
        try
        {
          // Set the Interactive Flag Value
          PELMELIOExtension.Interactive = true;

          // Rows start at 0 and grow with each view added; columns start at 1 and are raised only
          // by charts with several pies per section.
          ArrayList viewCollection = new ArrayList();
          int layoutTableRows = 0;
          int layoutTableCols = 1;
          List<SVPrompt> promptList = null;

          Utility.SetWaitCursor(officeApp, true);

          // Excel pivot and list formats skip the collection and layout path, insert straight into
          // the sheet, and return null, so callers get no objects back.
          if (renderFormat == RenderFormat.ExcelPivot || renderFormat == RenderFormat.ExcelTable)
          {
            if (isExcel == false)
            {
              // Excel Pivot or Excel Lists are supported only for Excel, log an error message
              CommonUtils.MessageBoxCultured.Show(Resources.STR_PELMELIO_ERR_UNSUPPORTED_RENDERFORMAT, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return null;
            }

            // The two checks are separate, but only one can match because renderFormat is a single
            // value.
            if (renderFormat == RenderFormat.ExcelTable)
            {
              BITableView tableView = new BITableView(_PELMELIOSvsManager, reportPath, viewName, ViewType.Table, RenderFormat.ExcelTable);
              LogFile.WriteToLog("Inserting ExcelTable ," + reportPath + " ," + viewName);

              tableView.InsertAsList("", null);
            }

            if (renderFormat == RenderFormat.ExcelPivot)
            {
              BITableView tableView = new BITableView(_PELMELIOSvsManager, reportPath, viewName, ViewType.Pivot, RenderFormat.ExcelPivot);
              LogFile.WriteToLog("Inserting ExcelPivotTable ," + reportPath + " ," + viewName);
              tableView.InsertAsExcelPivot("", "", "");
            }

            return null;
          }


          // Fetched without a view name, so this is the report-level definition used for prompts
          // and the image path.
          IMetadataObjDefn iMetadataObjDefn = _PELMELIOSvsManager.GetMetadataObjDefn(reportPath, null, BIViewBase.UseResolver());

          ReportDefn reportDefn = null;
          // The image path returns a one-element array holding the chart image, or null when the
          // chart is not valid; no prompt selection is collected on this path.
          if (renderFormat == RenderFormat.Image)
          {
            reportDefn = (ReportDefn)iMetadataObjDefn;
            BIChartImage chart = new BIChartImage(_PELMELIOSvsManager, reportPath, viewName, RenderFormat.Image);
            if (chart.IsValid)
            {
              string chartImageXML = chart.GenerateChartImageXML(reportDefn);

              LogFile.WriteToLog("Inserting Chart Image ," + reportPath + " ," + viewName);

              ISVImage image = chart.BuildChartImage(chartImageXML);
              return new ISVObject[] { image as ISVObject };
            }
            else
              return null;
          }

          List<IView> viewList = new List<IView>();
          bool paramsIntercepted = false;
          // Prompts the user, or applies preDefninedPrompts. When paramsIntercepted comes back
          // true, the insert is abandoned and null is returned.
          promptList = Utility.GetPromptSelection(_PELMELIOSvsManager, iMetadataObjDefn, reportPath, preDefninedPrompts, out paramsIntercepted);
          if (paramsIntercepted)
            return null;

          // The cast expects a report definition; any other type throws, and the general catch
          // below handles that exception.
          reportDefn = (ReportDefn)iMetadataObjDefn;
          Utility.CreateMetaDataObjRef(reportPath, null, reportDefn, MetadataObjDefn__Type.REPORT);

          // Fetched by report path and view name and wrapped in a one-item list, so a single view
          // goes through the same collection builder as dashboard views.
          IMetadataObjDefn viewDefn = _PELMELIOSvsManager.GetMetadataObjDefn(reportPath, viewName, null, BIViewBase.UseResolver());
          viewList.Add((IView)(ViewDefn)viewDefn);

          CreateViewCollection(viewList, _PELMELIOSvsManager, promptList, reportPath, isExcel, ref viewCollection, ref layoutTableRows, ref layoutTableCols);

          // fitToPage is true here, so PowerPoint places the view in one grid on the current slide
          // and Excel stays on the current sheet.
          return RenderViewCollectionUsingLayoutManager(viewCollection, layoutTableRows, layoutTableCols, true);
        }
        catch (BISvsException bie)
        {
          // Only this exact code and message pair triggers a reconnect. The finally block restores
          // the flag and cursor before continue re-runs the whole insert.
          if (bie.GetCode() == "OBI-00002" && bie.GetMessage() == "Expired")
          {
            // Connection has expired, Reconnect to OBIEE Server.
            string newMessage;
            PELMELIOExtension.Provider.Connect("", out newMessage);
            continue;
          }
          // In interactive mode the message is shown and the loop ends, so null is returned;
          // otherwise the exception reaches the caller.
          if (oldInteractive)
            Utility.ShowMessage(bie.Message, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else
            throw bie;

          break;
        }
        catch (PELMELIOException jbe)
        {
          // Uses the exception's own ExceptionMessage text instead of Message.
          if (oldInteractive)
            Utility.ShowMessage(jbe.ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else
            throw jbe;
          break;
        }
        catch (Exception e)
        {
          if (oldInteractive)
            Utility.ShowMessage(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
          else
            throw e;
          break;
        }
        finally
        {
          //Restore the Interactive Flag value
          PELMELIOExtension.Interactive = oldInteractive;

          // Runs on every exit from the try, including the early returns, so the wait cursor never
          // stays on.
          Utility.SetWaitCursor(officeApp, false);
        }
      } //end while
      // Reached only after a catch block has shown an error and broken out of the loop.
      return null;
    }

    /// <summary>
    /// Inserts the views of an analysis' compound layout: grouped on the current sheet, or each on
    /// a sheet of its own when insertSubViews is set.
    /// </summary>
    internal static void InsertCompoundView(PELMELIOServiceManager _PELMELIOSvsManager, string reportPath, string viewName,
      BIReportPrompt[] prompts, bool insertSubViews)
    {
      // Each view's position within the compound layout is looked up first. insertSubViews selects
      // a new sheet per view, otherwise all views go on the same sheet.
      Utility.InsertCompoundView(_PELMELIOSvsManager, Utility.GetViewsPositionInCompoundView(_PELMELIOSvsManager, reportPath), prompts,
        insertSubViews ? OptionSelector.SelectedOption.NewSheet : OptionSelector.SelectedOption.SameSheet, null);
    }

    /// <summary>
    /// Inserts every view placed on a dashboard page as one rendering pass, prompting once per
    /// source report; fitToPage is passed through to the layout renderer. On an expired session it
    /// reconnects and retries like InsertSingleView.
    /// </summary>
    internal static void InsertDashboardPage(PELMELIOServiceManager _PELMELIOSvsManager, string dashBPath, bool fitToPage)
    {
      // While loop added for supporting service reconnection.
      while (true)
      {
        // Host detection is repeated on each pass of the retry loop.
        bool isExcel = false;
        ISVConnOffice2 officeConnection = (ISVConnOffice2)new SVConnOfficeClass();
        object officeApp = officeConnection.GetOfficeApplication();
        if (officeApp is Microsoft.Office.Interop.Excel.Application)
          isExcel = true;

        try
        {
          IMetadataObjDefn iMetadataObjDefn = _PELMELIOSvsManager.GetMetadataObjDefn(dashBPath, null, BIViewBase.UseResolver());

          List<SVPrompt> promptList = null;
          ArrayList viewCollection = new ArrayList();
          int layoutTableRows = 0;
          int layoutTableCols = 1;

          Utility.SetWaitCursor(officeApp, true);

          // For any other metadata type, viewCollection stays empty, yet the render call below
          // still runs with it.
          if (iMetadataObjDefn is DashboardPageDefn)
          {
            oracle.bi.ui.cs.svs.metadata.dashboard.DashboardPageDefn dashboardPageDefn = iMetadataObjDefn as DashboardPageDefn;
            if (dashboardPageDefn != null)
            {
              // Each entry is a list of strings whose first item is the report id and whose second
              // is the view id.
              ArrayList viewList = Utility.GetViewReportListInDashoardPage(_PELMELIOSvsManager, dashboardPageDefn);
              // Maps report id to its prompt selection, so a report shared by several views on the
              // page prompts the user only once.
              Hashtable tableReport = new Hashtable();
              foreach (List<string> list in viewList)
              {
                string reportId = list[0];
                string viewId = list[1];

                if (!tableReport.ContainsKey(reportId))
                {
                  IMetadataObjDefn reportDefn = _PELMELIOSvsManager.GetMetadataObjDefn(reportId, null, BIViewBase.UseResolver());


                  bool paramsIntercepted = false;
                  promptList = Utility.GetPromptSelection(_PELMELIOSvsManager, reportDefn, reportId, null, out paramsIntercepted);
                  // An intercepted prompt leaves the report out of the table, so this view is
                  // skipped. A later view from the same report will prompt again because its key
                  // is still missing.
                  if (paramsIntercepted)
                    continue;

                  tableReport.Add(reportId, promptList);
                }

                // Each view uses the prompt list stored for its own report.
                if (tableReport.ContainsKey(reportId))
                {
                  promptList = (List<SVPrompt>)tableReport[reportId];
                  // The report and view definitions are fetched again for every view, even when
                  // the report is already in the table.
                  ReportDefn reportDefn = (ReportDefn)_PELMELIOSvsManager.GetMetadataObjDefn(reportId, null, BIViewBase.UseResolver());
                  Utility.CreateMetaDataObjRef(reportId, null, reportDefn, MetadataObjDefn__Type.REPORT);

                  ViewDefn viewDefn = (ViewDefn)_PELMELIOSvsManager.GetMetadataObjDefn(reportId, viewId, null, BIViewBase.UseResolver());
                  // All views feed the same collection and counters, so the row total covers the
                  // whole page; for example, two title views and a view with three tables give 5
                  // rows.
                  CreateViewCollection(new List<IView>() { (IView)viewDefn }, _PELMELIOSvsManager, promptList, reportId, isExcel, ref viewCollection,
                     ref layoutTableRows, ref layoutTableCols);
                }
              }
            }
          }
          // Runs once after every view has been collected, so the page is laid out in a single
          // pass.
          RenderViewCollectionUsingLayoutManager(viewCollection, layoutTableRows, layoutTableCols, fitToPage);
          break;
        }
        catch (BISvsException bie)
        {
          // Same expired-session reconnect and retry as in InsertSingleView.
          if (bie.GetCode() == "OBI-00002" && bie.GetMessage() == "Expired")
          {
            // Connection has expired, Reconnect to server
            string newMessage;
            PELMELIOExtension.Provider.Connect("", out newMessage);
            continue;
          }
          // Unlike InsertSingleView, this reads the current Interactive flag rather than a saved
          // copy, and PELMELIOException gets no separate handler.
          if (PELMELIOExtension.Interactive)
            Utility.ShowMessage(bie.Message, Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else
            throw bie;
          break;
        }
        catch (Exception e)
        {
          if (PELMELIOExtension.Interactive)
            Utility.ShowMessage(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
          else
            throw e;
          break;
        }
        finally
        {
          Utility.SetWaitCursor(officeApp, false);
        }
      } //end while  
    }

    /// <summary>
    /// Renders the view collection using the layout manager.
    /// </summary>
    /// <param name="viewCollection">collection of view objects</param>
    /// <param name="layoutTableRows">number of rows</param>
    /// <param name="layoutTableCols">number of columns</param>
    /// <param name="fitToPage">true is insert into PPT slide</param>
    /// 
    internal static ISVObject[] RenderViewCollectionUsingLayoutManager(ArrayList viewCollection,
      int layoutTableRows, int layoutTableCols, bool fitToPage)
    {
      // One Smart View connection object is used through two of its interfaces; the connector is
      // used only for trace output.
      ISVConnOffice5 connoffice = (ISVConnOffice5)new SVConnOfficeClass();
      ISVConnOffice2 officeConnection = (ISVConnOffice2)connoffice;
      ISVConnector connector = new SVConnectorClass();

      // Excel has its own cell-based placement, and callers receive null because no Smart View
      // objects are gathered there.
      if (connoffice.GetOfficeApplication() is Microsoft.Office.Interop.Excel.Application)
      {
        //Excel flow
        ExcelRenderViewCollectionUsingLayoutManager(viewCollection, layoutTableRows, layoutTableCols, fitToPage);

        return null;
      }

      Microsoft.Office.Interop.PowerPoint.Application pptApplication = null;
      Microsoft.Office.Interop.Word.Application wordApplication = null;
      ISVLayout layout = null;

      //PPT flow
      if (connoffice.GetOfficeApplication() is Microsoft.Office.Interop.PowerPoint.Application)
      {
        pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)connoffice.GetOfficeApplication();
      }

      // Word always clears fitToPage. Because pptApplication stays null, Word never adds slides
      // and always gets one shared layout created below.
      if (connoffice.GetOfficeApplication() is Microsoft.Office.Interop.Word.Application)
      {
        wordApplication = (Microsoft.Office.Interop.Word.Application)connoffice.GetOfficeApplication();
        fitToPage = false;
      }

      // When the grid is empty, for example because no view produced any rows, nothing is inserted
      // and null is returned.
      if (fitToPage)
      {
        if (layoutTableRows <= 0 || layoutTableCols <= 0)
        {
          return null;
        }
      }

      bool addNewPPTSlide = false;

      // PowerPoint without fitToPage puts each view on a new slide with a layout of its own,
      // instead of using one shared grid.
      if ((fitToPage == false) && (pptApplication != null))
      {
        addNewPPTSlide = true;
      }

      if (addNewPPTSlide == false)
      {
        // The shared layout is built on the current slide, so a presentation with no slides raises
        // an error instead.
        if (pptApplication != null && pptApplication.ActivePresentation.Slides.Count == 0)
          throw new Exception(PELMELIO.Properties.Resources.STR_JBPS_ERROR_SLIDE_DOES_NOT_EXIST);

        // One grid sized to the collected totals. For example, a title, a view with two tables and
        // a one-section chart with three pies give 1+2+1 = 4 rows and 3 columns.
        layout = connoffice.CreateSVLayout(
          null,
        "Oracle.SmartView.OBIEE.TelraLin",
        layoutTableRows,
        layoutTableCols,
        fitToPage);

        connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
          " Rows = " + layoutTableRows.ToString()
          + " Cols = " + layoutTableCols.ToString(), TraceLevel.TRC_LVL_DEBUG);
      }

      if (layoutTableRows == 1 && layoutTableCols == 1)
      {
        fitToPage = false;
      }

      // Row and column are 1-based grid coordinates that advance as each entry is placed.
      int row = 1;
      int col = 1;

      int collectionIndex = 0;

      List<ISVObject> objectsList = new List<ISVObject>();

      try
      {
        // Each entry holds the view at index 0 and, at index 1, the payload built by
        // CreateViewCollection (null for titles).
        foreach (ArrayList arrayList in viewCollection)
        {
          collectionIndex++;

          // Each view gets its own slide, so placement restarts at the top-left cell.
          if (addNewPPTSlide)
          {
            Utility.AddNewPPTSlide(officeConnection);
            row = 1;
            col = 1;
          }

          BIViewBase view = (BIViewBase)arrayList[0];
          // In new-slide mode the title is inserted without a layout position. Otherwise the
          // returned shape is attached across the full grid width, and a null shape skips the
          // entry without advancing the row.
          if (view is BITitleView)
          {
            BITitleView titleView = (BITitleView)view;
            if (addNewPPTSlide)
            {
              titleView.Insert();
            }
            else
            {
              object obj = titleView.Insert();
              if (obj == null)
                continue;

              // PowerPoint and Word shapes are different interop types, so each is cast separately
              // even though the position is the same.
              if (pptApplication != null)
              {
                Microsoft.Office.Interop.PowerPoint.Shape shape = (Microsoft.Office.Interop.PowerPoint.Shape)obj;
                SVLayoutItemPosition shapePosition = new SVLayoutItemPosition();
                shapePosition.Row = row;
                shapePosition.Col = col;
                shapePosition.rowSpan = 1;
                shapePosition.colSpan = layoutTableCols;
                layout.AttachShape(shape, shapePosition);

                connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
                  " titleview inserted at row " + row.ToString()
                  + " col " + col.ToString(), TraceLevel.TRC_LVL_DEBUG);
              }
              else if (wordApplication != null)
              {
                Microsoft.Office.Interop.Word.Shape shape = (Microsoft.Office.Interop.Word.Shape)obj;
                SVLayoutItemPosition shapePosition = new SVLayoutItemPosition();
                shapePosition.Row = row;
                shapePosition.Col = col;
                shapePosition.rowSpan = 1;
                shapePosition.colSpan = layoutTableCols;
                layout.AttachShape(shape, shapePosition);

                connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
                  " titleview inserted at row " + row.ToString()
                  + " col " + col.ToString(), TraceLevel.TRC_LVL_DEBUG);
              }
            }

            // A title uses one whole row, so the next entry starts at column 1 of the following
            // row.
            col = 1;
            row++;
          }

          else if (view is BITableView)
          {
            BITableView tableView = (BITableView)view;
            ArrayList viewObjList = new ArrayList();
            // One XML string per generated table; each table takes one grid row.
            string[] inlineTables = (string[])arrayList[1];
            col = 1;

            int count = 1;
            // On a new slide, or in a 1x1 grid, the layout is replaced by one sized to this view's
            // table count with a single column. A lone table is then inserted directly with
            // InsertTable, bypassing the layout.
            if (addNewPPTSlide || (layoutTableRows == 1 && layoutTableCols == 1))
            {
              layout = connoffice.CreateSVLayout(
                null,
                "Oracle.SmartView.OBIEE.TelraLin",
                inlineTables.Length,
                1,
                true);

              connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
                   " Rows = " + inlineTables.Length.ToString()
                      + " Cols = 1", TraceLevel.TRC_LVL_DEBUG);

              row = 1;
              col = 1;

              if (inlineTables.Length == 1)
              {
                ISVTable table = (ISVTable)officeConnection.InsertTable(null,
                    "Oracle.SmartView.OBIEE.TelraLin",
                    inlineTables[0]);

                if (table == null)
                  LogFile.WriteToLog("Inserting Table ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,failed");
                else
                  LogFile.WriteToLog("Inserting Table ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,succeeded");

                objectsList.Add(table as ISVObject);
                viewObjList.Add(table);
                row++;
                // The view is handed the objects that were inserted for it, then continue skips
                // the per-table layout loop below.
                tableView.Persist(viewObjList);
                continue;
              }
            }

            // Each table is placed one row below the previous one with a column span of 1.
            foreach (string table in inlineTables)
            {
              try
              {
                SVLayoutItemPosition position = new SVLayoutItemPosition();
                position.Row = row;
                position.Col = col;
                position.rowSpan = 1;
                position.colSpan = count;
                ISVObject2 svObject = layout.AddSVObject(SVObjectType.OBJ_TABLE, table, position);
                connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
                  " table inserted at row " + row.ToString()
                   + " col " + col.ToString(), TraceLevel.TRC_LVL_DEBUG);
                ISVTable svTable = (ISVTable)svObject;
                objectsList.Add(svTable as ISVObject);

                viewObjList.Add(svTable);
                row++;
              }
              catch (Exception)
              {
                // A table that fails to insert is skipped without advancing the row, so the next
                // table takes its slot.
                continue;
              }
            }
            tableView.Persist(viewObjList);
          }
          else if (view is BIChartImage)
          {
            BIChartImage chartImage = (BIChartImage)view;
            // The payload for a chart image is the image XML string generated during collection.
            string chartImgXML = (string)arrayList[1];

            int tempColSpan = layoutTableCols;

            // On a new slide the image gets its own 1x1 layout and spans one column; otherwise it
            // spans the full grid width.
            if (addNewPPTSlide)
            {
              layout = connoffice.CreateSVLayout(
                null,
                "Oracle.SmartView.OBIEE.TelraLin",
                1,
                1,
                true);

              row = 1;
              col = 1;

              tempColSpan = 1;
            }

            col = 1;
            SVLayoutItemPosition position = new SVLayoutItemPosition();
            position.Row = row;
            position.Col = col;
            position.rowSpan = 1;
            position.colSpan = tempColSpan;
            ISVObject2 image = layout.AddSVObject(SVObjectType.OBJ_IMAGE, chartImgXML, position);
            objectsList.Add((ISVObject)image);

            connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
              " chartimage inserted at row " + row.ToString()
                 + " col " + col.ToString(), TraceLevel.TRC_LVL_DEBUG);

            chartImage.Persist((ISVImage)image, 1, 1);
            if (image == null)
              LogFile.WriteToLog("Inserting ChartImage ," + chartImage.PELMELIOQueryConnection.ReportPath + " ," + chartImage.PELMELIOQueryConnection.ViewName + ", failed");
            else
              LogFile.WriteToLog("Inserting ChartImage ," + chartImage.PELMELIOQueryConnection.ReportPath + " ," + chartImage.PELMELIOQueryConnection.ViewName + ", succeeded");


            row++;
          }
          else if (view is BIChart)
          {
            BIChart chart = (BIChart)view;
            ArrayList viewObjList = new ArrayList();
            // Each item is a list of [section number, pie number, chart XML].
            ArrayList viewDetailList = (ArrayList)arrayList[1];
            int tempRow = 0;

            // On a new slide, or in a 1x1 grid, the layout is sized to sections by the largest pie
            // count. A chart with one section and at most one pie is inserted directly, bypassing
            // the grid.
            if (addNewPPTSlide || (layoutTableRows == 1 && layoutTableCols == 1))
            {
              layout = connoffice.CreateSVLayout(
                null,
                "Oracle.SmartView.OBIEE.TelraLin",
                chart.SectionCount,
                chart.MaxPiesPerSectionCnt,
                true);

              connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
                   " Rows = " + chart.SectionCount.ToString()
                      + " Cols = " + chart.MaxPiesPerSectionCnt.ToString(), TraceLevel.TRC_LVL_DEBUG);

              row = 1;
              col = 1;

              if (chart.SectionCount == 1 && chart.MaxPiesPerSectionCnt <= 1)
              {
                string chartXML = (string)((ArrayList)viewDetailList[0])[2];
                ISVChart svChart = chart.InsertChart(chartXML, 1, 1);

                if (svChart == null)
                  LogFile.WriteToLog("Inserting Chart ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,failed");
                else
                  LogFile.WriteToLog("Inserting Chart ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,succeeded");

                objectsList.Add(svChart as ISVObject);
                continue;
              }
            }

            foreach (ArrayList al in viewDetailList)
            {
              // Sections go down from the chart's starting row and pies go across; for example,
              // starting at row 3, section 2 pie 3 lands at row 4, column 3.
              tempRow = row + (int)al[0] - 1;
              col = (int)al[1];
              int colSpan = 1;

              // A chart with a single item spans the full grid width from column 1.
              if (viewDetailList.Count == 1)
              {
                col = 1;
                colSpan = layoutTableCols;
              }

              string chartXML = (string)al[2];
              SVLayoutItemPosition chartPosition = new SVLayoutItemPosition();
              chartPosition.Row = tempRow;
              chartPosition.Col = col;
              chartPosition.rowSpan = 1;
              chartPosition.colSpan = colSpan;
              ISVObject2 chartObject = layout.AddChart(chartXML, chartPosition, true);

              int sectionNumber = (int)al[0];
              chart.SetSVChartTitle((ISVChart)chartObject, sectionNumber);

              objectsList.Add((ISVObject)chartObject);
              connector.Trace("RenderHelper : RenderViewCollectionUsingLayoutMgr" +
                  " chart inserted at row " + tempRow.ToString()
                  + " col " + col.ToString(), TraceLevel.TRC_LVL_DEBUG);

              // Persist receives zero-based section and pie indexes, converted from the 1-based
              // values in the item.
              chart.Persist((ISVChart)chartObject, (int)al[0] - 1, (int)al[1] - 1);
            }

            // The next entry starts below the row of the last item placed, which is the last
            // section when the items are ordered by section.
            row = tempRow + 1;
          }
        } // endforeach

        return objectsList.ToArray();
      }
      catch (Exception e)
      {
        // Any failure stops placement, shows the message and returns null; the finally block
        // reactivates the ribbon and TOC either way.
        Utility.ShowMessage(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
      }
      finally
      {
        Utility.ActivateOBIEERibbonAndTOC(true);
      }
      return null;
    }

    /// <summary>
    /// Renders the view collection using the layout manager.
    /// </summary>
    /// <param name="viewCollection">collection of view objects</param>
    /// <param name="layoutTableRows">number of rows</param>
    /// <param name="layoutTableCols">number of columns</param>
    internal static void ExcelRenderViewCollectionUsingLayoutManager(ArrayList viewCollection,
    int layoutTableRows, int layoutTableCols, bool fitToPage)
    {
      ISVConnOffice5 connoffice = (ISVConnOffice5)new SVConnOfficeClass();

      // With fitToPage set and an empty grid, nothing is inserted.
      if (fitToPage)
      {
        if (layoutTableRows <= 0 || layoutTableCols <= 0)
        {
          return;
        }
      }

      // Placement starts from the active cell of the host Excel application.
      Microsoft.Office.Interop.Excel.Application excelApplication = (Microsoft.Office.Interop.Excel.Application)((ISVConnOffice2)new SVConnOfficeClass()).GetOfficeApplication();
      int row = excelApplication.ActiveCell.Row;
      int col = excelApplication.ActiveCell.Column;
      // Kept so that multi-pie charts return to the starting column at each new section.
      int initialCol = col;

      int collectionIndex = 0;

      try
      {
        foreach (ArrayList arrayList in viewCollection)
        {

          collectionIndex++;

          // Add a new worksheet only if the 
          // flag is false.
          if (fitToPage == false)
          {
            Utility.AddNewSheetAfterCurrent(excelApplication).Activate();
            row = excelApplication.ActiveCell.Row;
            col = excelApplication.ActiveCell.Column;
          }

          // Add new sheet functionality ends here.

          BIViewBase view = (BIViewBase)arrayList[0];
          // The active cell is moved to the tracked position before each view is inserted.
          Utility.setExcelActiveCell(row, col);

          // Check if the view is titleview
          if (view is BITitleView)
          {
            BITitleView titleView = (BITitleView)view;
            // The next row is advanced by the number of rows the title shape's height covers; a
            // null shape leaves the row unchanged.
            Microsoft.Office.Interop.Excel.Shape image = (Microsoft.Office.Interop.Excel.Shape)titleView.Insert();

            if (image != null)
            {
              row = row + Utility.GetRowSpanFromHeight(image.Height);
            }
          }

          // Check if the view is tableview
          else if (view is BITableView)
          {
            BITableView tableView = (BITableView)view;
            string[] inlineTables = (string[])arrayList[1];
            // The returned ranges are released as COM objects right away, and release failures are
            // ignored.
            object[] tables = tableView.InsertTablesInExcel(inlineTables, false).ToArray();
            foreach (object range in tables)
            {
              try
              {
                Utility.SafeComRelease(range);
              }
              catch (Exception)
              {
                // Do nothing.
              }
            }

            // update the row since the table has been rendered already.
            row = tableView.PELMELIOQueryConnection.viewLocation.rangeEndRow;
            // The next view starts on the row just after the table's recorded end row.
            row++;
          }

          // Check if the view is chartimage
          else if (view is BIChartImage)
          {
            BIChartImage chart = (BIChartImage)view;
            if (chart.IsValid)
            {
              string imageData = (string)arrayList[1];
              ViewLocation location = chart.BuildChart(imageData);

              if (chart == null)
                LogFile.WriteToLog("Inserting ChartImage ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,failed");
              else
                LogFile.WriteToLog("Inserting ChartImage ," + view.PELMELIOQueryConnection.ReportPath + " ." + view.PELMELIOQueryConnection.ViewName + " ,succeeded");

              // Moves down by the image height in rows, plus one spare row.
              row = row + Utility.GetRowSpanFromHeight(location.Height) + 1;
            }
          }

          // Render the chart within section

          else if (view is BIChart)
          {
            BIChart chart = (BIChart)view;
            ArrayList viewChartsList = (ArrayList)arrayList[1];

            ViewLocation viewLocation = null;
            int sectionNumber = 1;
            int pieNumber = 1;

            foreach (ArrayList al in viewChartsList)
            {
              int currentSectionNumber = (int)al[0];
              int currentPieNumber = (int)al[1];

              string chartXML = (string)al[2];

              // The same section with a later pie shifts right by the previous chart's width, and
              // a new section moves down by its height and back to initialCol. For example, items
              // (1,1), (1,2), (2,1) are placed left, right, then below-left.
              if (currentSectionNumber == sectionNumber && pieNumber < currentPieNumber && viewLocation != null)
              {
                col += Utility.GetColSpanFromWidth(viewLocation.Width);
              }

              if (sectionNumber < currentSectionNumber && viewLocation != null)
              {
                row += Utility.GetRowSpanFromHeight(viewLocation.Height);
                col = initialCol;
              }

              Utility.setExcelActiveCell(row, col);

              viewLocation = chart.BuildChart(chartXML, currentSectionNumber, currentPieNumber);

              if (chart == null)
                LogFile.WriteToLog("Inserting Chart ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,failed");
              else
                LogFile.WriteToLog("Inserting Chart ," + view.PELMELIOQueryConnection.ReportPath + " ," + view.PELMELIOQueryConnection.ViewName + " ,succeeded");


              sectionNumber = currentSectionNumber;
              pieNumber = currentPieNumber;
            }

            // After the last chart, the row moves down by that chart's height plus one spare row,
            // and the column is reset.
            row = row + Utility.GetRowSpanFromHeight(viewLocation.Height) + 1;
            col = initialCol;
          }
        } // endforeach
      }
      catch (Exception e)
      {
        // Errors stop placement of the remaining views and are shown; the ribbon and TOC are
        // reactivated in the finally block.
        Utility.ShowMessage(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
      }
      finally
      {
        Utility.ActivateOBIEERibbonAndTOC(true);
      }
    }
    #endregion
    /// <summary>
    /// Turns each view definition into a collection entry [view object, payload] and adds to the
    /// layout counters. A title, an image or a single-table view adds 1 row each, a table view adds
    /// one row per generated table, and a chart adds its section count while raising the columns to
    /// its largest pie count.
    /// </summary>
    private static void CreateViewCollection(List<IView> listViews, PELMELIOServiceManager _PELMELIOSvsManager, List<SVPrompt> newPrompts,
      string reportPath, bool isExcel, ref ArrayList viewCollection, ref int layoutTableRows, ref int layoutTableCols)
    {
      ReportDefn currentReport = (ReportDefn)_PELMELIOSvsManager.GetMetadataObjDefn(reportPath, null, BIViewBase.UseResolver());
      MetadataObjRef metaDataObjRef = Utility.CreateMetaDataObjRef(reportPath, null, currentReport, MetadataObjDefn__Type.REPORT);

      foreach (object listView in listViews)
      {
        ViewDefn viewDefn = null;

        // View references are resolved to the view they point to; any other object type is
        // ignored.
        if (listView is ViewRefDefn)
          viewDefn = (ViewDefn)((ViewRefDefn)listView).RefView;
        else if (listView is ViewDefn)
          viewDefn = (ViewDefn)listView;

        if (viewDefn != null)
        {
          // Only these six view types are collected; any other type moves on to the next view.
          switch (viewDefn.Type)
          {
            case MetadataObjDefn__Type.TITLE_VIEW:
            case MetadataObjDefn__Type.TABLE_VIEW:
            case MetadataObjDefn__Type.PIVOT_TABLE_VIEW:
            case MetadataObjDefn__Type.DVT_CHART_VIEW:
            case MetadataObjDefn__Type.HeatMapView:
            case MetadataObjDefn__Type.GanttChart:
              string viewName;

              viewName = ((MetadataObjDefn)viewDefn).NameDescr.Name;
              DataModel viewModel = null;
              try
              {
                // With prompts, they are applied to the report and this view's model is picked
                // from the resulting list; without prompts, the model is fetched directly by
                // report path.
                if (newPrompts != null)
                {
                  DataModelList viewModelList = _PELMELIOSvsManager.ApplyPrompts(metaDataObjRef, newPrompts, newPrompts, viewName);
                  viewModel = _PELMELIOSvsManager.GetViewModel(viewModelList, viewName);
                }
                else
                {
                  viewModel = _PELMELIOSvsManager.GetViewModel(reportPath, viewName);
                }
              }
              catch (PELMELIOException jbe)
              {
                throw jbe;
              }
              catch (Exception e)
              {
                throw e;
              }

              // A missing model ends the whole method, so views after this one in the list are not
              // collected.
              if (viewModel == null)
              {
                return;
              }
              IViewDescriptor viewDescriptor = (IViewDescriptor)MetadataDescriptor.create(viewDefn);
              MetadataObjDefn__Type viewType = viewDescriptor.GetMetadataType().Value;

              int sectionNumber = 1;
              int pieSlice = 1;
              switch (viewType)
              {
                case MetadataObjDefn__Type.NARRATIVE_VIEW:
                  continue;
                case MetadataObjDefn__Type.TITLE_VIEW:
                  BITitleView titleView = new BITitleView(_PELMELIOSvsManager, reportPath, viewName);
                  ArrayList titleViewList = new ArrayList();
                  titleViewList.Add(titleView);
                  titleViewList.Add(null);
                  viewCollection.Add(titleViewList);
                  layoutTableRows += 1;
                  break;
                case MetadataObjDefn__Type.TABLE_VIEW:
                case MetadataObjDefn__Type.PIVOT_TABLE_VIEW:
                  // Pivot views are also built as table views with the Table format.
                  BITableView tableView = new BITableView(_PELMELIOSvsManager, reportPath, viewName, ViewType.Table, RenderFormat.Table);
                  string[] inlineTables = null;
                  CubeWalkerHelperOption helperOption = new CubeWalkerHelperOption((BITabularViewStructure)tableView.PELMELIOQueryConnection.ViewStructure);
                  helperOption.RenderFormat = tableView.PELMELIOQueryConnection.RenderFormat;
                  // IsPPt is set for every host other than Excel, Word included.
                  helperOption.IsPPt = !isExcel;

                  // The prompts are stored on the view structure before its XML is generated.
                  tableView.PELMELIOQueryConnection.ViewStructure.Prompts = newPrompts;
                  if (viewModel != null)
                  {
                    inlineTables = tableView.GenerateXML(viewModel, helperOption);
                  }

                  if (inlineTables != null)
                  {
                    ArrayList viewDetailList = new ArrayList();
                    viewDetailList.Add(tableView);
                    viewDetailList.Add(inlineTables);
                    viewCollection.Add(viewDetailList);

                    // For example, a view that generates 3 tables adds 3 rows.
                    layoutTableRows += inlineTables.Length;
                  }
                  break;
                case MetadataObjDefn__Type.DVT_CHART_VIEW:
                case MetadataObjDefn__Type.HeatMapView:
                case MetadataObjDefn__Type.GanttChart:
                  RenderFormat chartFileType = RenderFormat.ExcelChart;
                  // Gantt and heat map views are always rendered as images; other charts use the
                  // default render type read from their descriptor.
                  if (viewType == MetadataObjDefn__Type.GanttChart ||
                    viewType == MetadataObjDefn__Type.HeatMapView)
                    chartFileType = RenderFormat.Image;
                  else
                    chartFileType = Utility.GetDefaultRenderTypeForChart((ChartViewDescriptor)viewDescriptor);

                  if (chartFileType == RenderFormat.Image)
                  {
                    BIChartImage chartImage = new BIChartImage(_PELMELIOSvsManager, reportPath, viewName, RenderFormat.Image);
                    if (chartImage.IsValid)
                    {
                      string chartImageXML = chartImage.GenerateChartImageXML(currentReport);
                      // An image is collected only when the chart is valid and its XML is not
                      // null; otherwise it adds no entry and no row.
                      if (chartImageXML != null)
                      {
                        ArrayList chartImageArrayList = new ArrayList();
                        chartImageArrayList.Add(chartImage);
                        chartImageArrayList.Add(chartImageXML);

                        viewCollection.Add(chartImageArrayList);
                        layoutTableRows += 1;
                      }
                    }
                  }
                  else
                  {
                    BIChart analyticalChart = new BIChart(_PELMELIOSvsManager, reportPath, viewName, RenderFormat.ExcelChart);
                    // Definitions are fetched again with fresh options. currentReport is replaced
                    // for the rest of this loop, so later image charts in the same list use this
                    // copy.
                    currentReport = (ReportDefn)_PELMELIOSvsManager.GetMetadataObjDefn(reportPath, new MetadataSvsOpts(), false);
                    viewDefn = (ViewDefn)_PELMELIOSvsManager.GetMetadataObjDefn(reportPath, viewName, new MetadataSvsOpts(), false);

                    analyticalChart.PELMELIOQueryConnection.ViewStructure.Prompts = newPrompts;
                    if (viewModel != null)
                    {
                      // The out values give the chart's grid size; for example, 2 sections with at
                      // most 3 pies add 2 rows and raise the columns to at least 3.
                      ArrayList chartList = analyticalChart.GenerateChartXMLs(viewModel, currentReport, viewDefn, out sectionNumber, out pieSlice);
                      if (chartList != null)
                      {
                        ArrayList viewDetailList = new ArrayList();
                        viewDetailList.Add(analyticalChart);
                        viewDetailList.Add(chartList);

                        viewCollection.Add(viewDetailList);

                        layoutTableRows += sectionNumber;

                        if (layoutTableCols < pieSlice)
                        {
                          layoutTableCols = pieSlice;
                        }

                      }
                    }
                  }
                  break;
                default:
                  continue;
              }
              // Leaves the outer switch once the inner switch has collected the view, moving on to
              // the next view.
              break;
            default:
              continue;
          }
        }

      }
    }

    /// <summary>
    /// Adds a table view together with its generated table data to the view collection.
    /// </summary>
    /// <param name="view">view to add</param>
    internal static void CreateViewCollection(PELMELIOServiceManager _PELMELIOSvsManager, BIViewBase view, string[] data, bool isExcel,
      ref ArrayList viewCollection, ref int layoutTableRows, ref int layoutTableCols)
    {

      // Only table views are added; any other view is ignored. Rows grow by one per table string
      // and the column count is left unchanged.
      if (view is BITableView)
      {
        BITableView tableView = (BITableView)view;

        ArrayList viewDetailList = new ArrayList();
        viewDetailList.Add(tableView);
        viewDetailList.Add(data);

        viewCollection.Add(viewDetailList);

        layoutTableRows += data.Length;
      }
    }
  }
  
}
