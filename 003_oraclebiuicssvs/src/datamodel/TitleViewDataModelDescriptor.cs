/*
 * Exposes a title view model's title, subtitle, logo data and creation time through read-only
 * accessors that cast the base model to TitleViewDataModel. WalkDataModel hands the descriptor to
 * DataModelWalker for a text dump, which leaves out the logo bytes.
 */
namespace oracle.bi.ui.cs.svs.datamodel
{
	public class TitleViewDataModelDescriptor : DataModelDescriptor, ITitleViewDataModelDescriptor
	{
		public TitleViewDataModelDescriptor(ITitleViewDataModel cdm) : base(cdm)
		{
		}
		protected TitleViewDataModel GetTitleViewDataModel()
		{
			return (TitleViewDataModel)dm;
		}
		public string GetCreatedTime()
		{
			return GetTitleViewDataModel().CreatedTime;
		}
		public byte[] GetLogoBytes()
		{
			return GetTitleViewDataModel().LogoBytes;
		}
		public string GetLogoFileName()
		{
			return GetTitleViewDataModel().LogoFileName;
		}
		public string GetLogoUrl()
		{
			return GetTitleViewDataModel().LogoUrl;
		}
		public string GetSubTitle()
		{
			return GetTitleViewDataModel().SubTitle;
		}
		public string GetTitle()
		{
			return GetTitleViewDataModel().Title;
		}
		public override string WalkDataModel()
		{
			return DataModelWalker.WalkTitleViewModel(this);
		}
	}

}
