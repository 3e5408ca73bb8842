// Interfaces the model classes implement, with the members their callers use.
namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    public interface IDashboardHtmlView
    {
    }

    public interface IDashboardLinkView
    {
    }

    public interface IDashboardPage
    {
    }

    public interface IDashboardPageDescriptor
    {
    }

    public interface IDashboardReportView
    {
    }

    public interface IDashboardSection
    {
    }
}
