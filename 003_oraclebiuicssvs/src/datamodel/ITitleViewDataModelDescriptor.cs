/*
 * Read-only access to title, subtitle, created time and a logo as bytes, file name or URL.
 */
using System;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public interface ITitleViewDataModelDescriptor : IDataModelDescriptor
	{
		String GetCreatedTime();
		byte[] GetLogoBytes();
		String GetLogoFileName();
		String GetLogoUrl();
		String GetSubTitle();
		String GetTitle();
	}
}
