// Stands in for SHDocVw, the web browser type library: only the command enums ExecWB takes.
namespace SHDocVw
{
	public enum OLECMDID
	{
		OLECMDID_PRINT = 6,
		OLECMDID_PRINTPREVIEW = 7
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DODEFAULT = 0,
		OLECMDEXECOPT_DONTPROMPTUSER = 2
	}
}
