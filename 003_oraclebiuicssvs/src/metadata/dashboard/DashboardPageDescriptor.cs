/*
 * Flattens a dashboard page's view tree into the list of dashboard views it contains.
 * GetDashboardViews passes the page itself as the root to GetViewList. GetViewList descends
 * through view containers recursively and adds each DashboardViewDefn it reaches, in depth-first
 * child order.
 */
using oracle.bi.ui.cs.svs.metadata;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    public class DashboardPageDescriptor:IDashboardPageDescriptor
    {
        // attribute
        protected DashboardPageDefn dashPageDefn;

        public DashboardPageDescriptor(DashboardPageDefn cMd)
        {
            dashPageDefn = cMd;
        }

        public DashboardPageDefn GetDashboardPageDefn()
        {
            return dashPageDefn;
        }

        protected void GetViewList(List<DashboardViewDefn> viewList, ViewDefn parent)
        {
            // A container adds nothing itself, only its descendants, and a view that is neither a
            // container nor a DashboardViewDefn is ignored.
            if (parent is ViewContainerDefn)
            {
                ViewContainerDefn container =(ViewContainerDefn)parent;
                List<IView> childArray = container.Children;
                foreach (ViewDefn view in childArray)
                {
                    GetViewList(viewList, view);                    
                }                
            }
            else if (parent is DashboardViewDefn)
            {
                viewList.Add((DashboardViewDefn)parent);
            }
        }

        public List<DashboardViewDefn> GetDashboardViews()
        {
            // A fresh list is built on each call and filled in place by the recursion.
            List<DashboardViewDefn> viewList = new List<DashboardViewDefn>();
            
            GetViewList(viewList, dashPageDefn);
            
            return viewList;            
        }
    }
}
