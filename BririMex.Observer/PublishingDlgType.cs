/*
 * Lists the output kinds offered by the publishing dialog: print, PDF, RTF.
 */
namespace BririMex.Observer
{
	public enum PublishingDlgType
	{
		Print,
		PDF,
		RTF,
	}

}
