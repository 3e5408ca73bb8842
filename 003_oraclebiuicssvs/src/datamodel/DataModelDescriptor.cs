/*
 * Wraps a data model in a descriptor chosen by its runtime type, and offers lookup by id and a
 * text dump over a tree of models. The static create picks the descriptor type. GetDataModelById
 * and PrintDataModel both recurse depth first through DataModelList children. The dump reads each
 * model's status and first error message from its invocation result, and can add a walk of each
 * leaf through a descriptor built by create.
 */
using System;
using System.Text;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.exception;

namespace oracle.bi.ui.cs.svs.datamodel
{
  public class DataModelDescriptor : IDataModelDescriptor
  {
    protected IDataModel dm;

    
    /// <summary>
    /// The checks run in this order, so a DataModelList gets the base descriptor even if it also
    /// implements one of the later interfaces. A null model matches no check and reaches the throw.
    /// </summary>
    public static IDataModelDescriptor create(IDataModel dm)
    {
     if (dm is DataModelList)
         return new DataModelDescriptor(dm);

     if (dm is ICubeDataModel)
       return new CubeDataModelDescriptor((ICubeDataModel)dm);

     if (dm is IListDataModel)
       return new ListDataModelDescriptor((IListDataModel)dm);
         
     if (dm is ITitleViewDataModel)
      return new TitleViewDataModelDescriptor((ITitleViewDataModel)dm);

     if (dm is IFiltersViewDataModel)
      return new FiltersViewDataModelDescriptor((IFiltersViewDataModel)dm);

     throw new BISvsException("Unable to create DataModelDescriptor for mdl: " + dm);
    }


    protected DataModelDescriptor(IDataModel dm)
    {
      // Rejects null up front because GetModelId and the other public members cast and read dm
      // without a null check of their own.
      if (dm == null)
         throw new BISvsException("Invalid DataModel");
      this.dm = dm;
    }


    public static AsyncInvocResultStatus? GetStatus(DataModel dm)
    {
      // The cast throws InvalidCastException if InvocResult holds a different type. A missing
      // result gives a null status.
      AsyncInvocResult ripRes = (AsyncInvocResult) dm.InvocResult;
      if (ripRes != null)
        return ripRes.Status;

      return null;
    }


    public static string GetMessage(DataModel dm)
    {
      AsyncInvocResult ripRes = (AsyncInvocResult) dm.InvocResult;
      if (ripRes == null)
        return null;
      if (ripRes.Errors == null || ripRes.Errors.Count == 0)
        return null;

      // Only the first error's message is reported, and any later errors are dropped.
      return ripRes.Errors[0].Message;
    }


    public virtual bool IsCubeModel()
    {
      // The base descriptor throws for both type queries. create returns this base type for a
      // DataModelList, so neither query should be asked of a list descriptor.
      throw new BISvsException("The method or operation is not implemented.");
    }

    public virtual bool IsListModel()
    {
      throw new BISvsException("The method or operation is not implemented.");
    }

    public string PrintDataModel(bool walkModel)
    {
       StringBuilder buf = new StringBuilder();
       PrintDataModel((DataModel)dm, "", buf, walkModel);
       return buf.ToString();
    }

    public virtual string WalkDataModel()
    {
      return DataModelWalker.WalkDataModel(this);
    }

    public string GetModelId()
    {
      return ((DataModel)dm).ModelId;
    }

    public IDataModel GetDataModel()
    {
       return dm;
    }

    public  DataModel GetDataModelById(String viewId)
    {
       return GetDataModelById((DataModel)dm,viewId);
     }
    
    //
    // Protected & Private
    //
    private DataModel GetDataModelById(DataModel mdl, String viewId)
    {
      // A null or whitespace-only id returns null without searching. The search is pre-order: for
      // a list "root" with leaf children "a" and "b", asking for "b" tests root, then a (a leaf
      // with no match, so null), and then returns b.
      if(mdl == null || viewId == null || viewId.Trim().Length == 0 )
         return null;

      if(viewId.Equals(mdl.ModelId))
         return mdl;

      if ( mdl is DataModelList ) 
      {
        DataModelList dmList = (DataModelList) mdl;
          if(dmList.DmList == null)
             return null;
          
          foreach (DataModel dataModel in dmList.DmList) 
          {
            DataModel res = GetDataModelById(dataModel, viewId);
            if (res != null)
               return res;
          }
        return null;
       }

      return null;
    }

    private void PrintDataModel(DataModel mdl, string tab, StringBuilder buf, bool walkModel) 
    {
      if (mdl == null) 
        return;

      if (mdl is DataModelList) 
      {
          buf.Append(tab).Append("Model List Id: ").Append(mdl.ModelId);
          buf.Append(" Guid: ").Append(mdl.DuId);
          // A null status appends nothing, and a null message makes AppendLine end the line with
          // nothing after "Msg: ".
          buf.Append(" Status: ").Append(GetStatus(mdl)).Append(" Msg: ");
          buf.AppendLine(GetMessage(mdl));

          DataModelList dmList = (DataModelList) mdl;
          if(dmList.DmList == null)
             return;
          
          foreach (DataModel dataModel in dmList.DmList) 
          {
             // Each level adds two spaces, so the line for a grandchild begins with four spaces.
             PrintDataModel(dataModel, tab + "  ", buf, walkModel);
          }
       } 
       else 
       {
          buf.Append(tab).Append("Model Id: ").Append(mdl.ModelId);
          buf.Append(" Guid: ").Append(mdl.DuId);
          buf.Append(" Status: ").Append(GetStatus(mdl)).Append(" Msg: ");
          buf.AppendLine(GetMessage(mdl));
          if (walkModel) 
          {
            buf.Append(tab).AppendLine("** Model Walk: ");
            // Only leaves are walked. create throws BISvsException for a leaf whose type it does
            // not map, and that exception ends the whole dump.
            IDataModelDescriptor d = DataModelDescriptor.create(mdl);
            buf.Append(d.WalkDataModel());
          }
        }
    }
  }
}
